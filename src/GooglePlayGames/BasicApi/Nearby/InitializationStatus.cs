namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Enumeration of statuses when initializing the Nearby Connections Client.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Successfully connected to the server.
        /// </summary>
        Success = 0,

        /// <summary>
        /// An update is required to connect to the Nearby server.
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// Internal error returned while connecting to the Nearby server.
        /// </summary>
        InternalError = 2
    }
}
