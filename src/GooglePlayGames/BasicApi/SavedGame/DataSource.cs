namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The mechanism for reading snapshots.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Directs to read from the local cache or from the network if the
        /// file is not available in the local cache or the local cache is too
        /// old.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Directs to read from the network, and do not attempt the local
        /// cache.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
