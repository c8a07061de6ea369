namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Represents a callback to receive pending matches that need to be
    /// handled.  This will happen when the game returns from background, or
    /// receives a notification about a new Match.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
