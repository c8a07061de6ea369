namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The states the video capture overlay may be in.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// No member is 0, so a default value matches none.
        /// </summary>
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    }
}
