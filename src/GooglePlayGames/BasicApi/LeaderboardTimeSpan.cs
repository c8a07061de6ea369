namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard timespan.  Leaderboards can span a day, week, or all time.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Leaderboard scores only for today.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Leaderboard scores for this week.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Leaderboard scores for all time.
        /// </summary>
        AllTime = 3
    }
}
