namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The type of merging that should be done when this conflict occurs.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Specifies that longest playtime should be kept in the event of a conflict.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Specifies that the original should be used in the event of a conflict.
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Specifies that the unmerged should be used in the event of a conflict.
        /// </summary>
        UseUnmerged,
    }
}
