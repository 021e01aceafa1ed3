namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A delegate type used for receiving turn based match data.
    /// </summary>
    /// <param name="match">The match.</param>
    /// <param name="shouldAutoLaunch">If set to <c>true</c> then match
    /// should be automatically launched.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
