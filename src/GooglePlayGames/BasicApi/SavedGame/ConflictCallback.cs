namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A callback made when there are conflicting states of the saved game.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver, ISavedGameMetadata original,
        byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
