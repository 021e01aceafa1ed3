namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Specifies the status of a snapshot request.
    /// See <see cref="ISavedGameClient.OpenWithAutomaticConflictResolution"/>.
    /// </summary>
    /// <example>
    /// The following callback shows how a programmer might handle the
    /// statuses returned by <c>OpenWithAutomaticConflictResolution</c>.
    /// </example>
    /// <code>
    ///  private void OnSavedGameOpened(
    ///    SavedGameRequestStatus status, ISavedGameMetadata game) {
    ///      if (status == SavedGameRequestStatus.Success) {
    ///        Debug.Log("success");
    ///        HandleFilePickerResult(game);
    ///      } else if (status == SavedGameRequestStatus.AuthenticationError) {
    ///        Debug.Log("error: not authenticated");
    ///        // Note that in practice, the authentication flow would never
    ///        // really reach this code, as social.Authenticate() would never
    ///        // start this callback chain if the user was already authenticated.
    ///        // However, it is in theory possible that authentication may be
    ///        // revoked while active (i.e. by logging out or deauthorizing),
    ///        // hence it's good to be defensive about this failure state here.
    ///        mStatusText.text = "Please sign in first.";
    ///      } else {
    ///        Debug.Log("error: unable to open game.");
    ///        mStatusText.text = "An error occured. Please try again later.";
    ///      }
    ///    }
    /// </code>
    /// <seealso cref="ISavedGameMetadata"/>
    public enum SavedGameRequestStatus
    {
        /// <summary> Specifies that the request was successful. </summary>
        Success = 1,

        /// <summary> Specifies that the request timed out. </summary>
        TimeoutError = -1,

        /// <summary> Specifies that the request failed to an internal error
        ///          (such as a logic error in the plugin or a service error).
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// Specifies that the request failed because the client was not
        /// authenticated.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Specifies that the request failed because the input was incorrect.
        /// </summary>
        BadInputError = -4,
    }
}
