using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Starts at 1, so a default value matches no member.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The event should remain hidden (not visible in UIs).
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The event should be revealed (visible in UIs).
        /// </summary>
        Revealed = 2,
    }
}
