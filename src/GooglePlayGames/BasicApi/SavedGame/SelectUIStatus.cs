using GooglePlayGames.Native;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Specifies the status of the select UI request.
    /// Used by <see cref="NativeSavedGameClient.ShowSelectSavedGameUI"/>.
    /// </summary>
    /// <example>
    /// The following callback function shows how a caller should handle
    /// the statuses returned by ISavedGameClient.ShowSelectSavedGameUI.
    /// <code>
    /// void OnFileChosen(SelectUIStatus status, ISavedGameMetadata metadata) {
    ///   if (status == SelectUIStatus.SavedGameSelected) {
    ///     Debug.Log("User chose a file\n");
    ///     HandleFileChosen(metadata);
    ///   } else if (status == SelectUIStatus.UserClosedUI) {
    ///     Debug.Log("The Select Saved Game UI was closed.\n");
    ///     AddText("\nCancelled\n");
    ///   } else if (status == SelectUIStatus.InternalError) {
    ///     Debug.Log("An error occured: " + status.ToString() + "\n");
    ///     AddText("\nError\n");
    ///   }
    /// }
    /// </code>
    /// </example>
    public enum SelectUIStatus
    {
        /// <summary>
        /// Specifies that the user selected a saved game.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// Specifies that the user canceled the select game operation.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// Specifies that an internal error occurred, likely from the service
        /// or plugin.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// Specifies that a timeout occurred during the select save game
        /// operation.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// Specifies that the client needs to be authetnicated to perform the
        /// programmed operation.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Specifies that the input was incorrect.
        /// </summary>
        BadInputError = -4,
    }
}
