namespace GooglePlayGames.Native
{
    /// <summary>
    /// Google Play Games native App State client.
    /// </summary>
    internal interface AppStateClient
    {
        /// <summary>
        /// Both calls are keyed by an integer slot and report through the same listener type.
        /// </summary>
        void LoadState(int slot, BasicApi.OnStateLoadedListener callback);

        void UpdateState(int slot, byte[] updateData,
                         BasicApi.OnStateLoadedListener callback);
    }
}
