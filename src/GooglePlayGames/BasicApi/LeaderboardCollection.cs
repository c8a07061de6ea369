namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A collection of leaderboards, either public, or including only the user's
    /// social circle.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// The global leaderboard, for all players.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Leaderboards including only the player and his social circle.  This requires
        /// additional permissions for the player.
        /// </summary>
        Social = 2,
    }
}
