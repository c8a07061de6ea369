namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Represents a callback to receive pending invitations that need to be
    /// handled.  This will happen when the game returns from background, or
    /// receives a notification about a new invitation.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
