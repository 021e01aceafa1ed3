namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// An object which is responsible for resolving conflicts between saved games.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Adds metadata describing the resolved conflict to the resolver.
        /// </summary>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
