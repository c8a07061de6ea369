namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The quality levels a video capture may be taken at.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown is -1, so a default value means SD.
        /// </summary>
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3
    }
}
