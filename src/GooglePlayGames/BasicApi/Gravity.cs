namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the possible gravity that may be set for where popups should appear (such as
    /// the achievement notifications).
    /// </summary>
    public enum Gravity
    {
        // ReSharper disable InconsistentNaming
        TOP = 48,
        /// <summary>
        /// These values equal Android's Gravity constants; keep them unchanged.
        /// </summary>
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
        // ReSharper restore InconsistentNaming
    }
}
