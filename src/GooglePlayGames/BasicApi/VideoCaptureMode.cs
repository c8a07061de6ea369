namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The ways a video capture may be taken.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown is -1, so a default value means File.
        /// </summary>
        Unknown = -1,
        File = 0,
        Stream = 1
    }
}
