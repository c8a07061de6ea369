namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// How leaderboards should be requested.  <see cref="TopScores" /> requests
    /// the top scores, while <see cref="PlayerCentered" /> requests the scores
    /// for the player.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Requests the top scores on the specified leaderboard.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Requests scores centered around the player's preferred score, based on the
        /// sort order of the leaderboard.
        /// </summary>
        PlayerCentered = 2
    }
}
