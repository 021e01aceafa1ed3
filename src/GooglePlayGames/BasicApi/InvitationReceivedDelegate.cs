using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A delegate type used for receiving multiplayer invitations.
    /// </summary>
    /// <param name="invitation">the invitation.</param>
    /// <param name="shouldAutoAccept">if set to <c>true</c> should automatically accept this invitation.</param>
    public delegate void InvitationReceivedDelegate(
        Invitation invitation, bool shouldAutoAccept);
}
