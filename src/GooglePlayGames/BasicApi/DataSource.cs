namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source may specify whether your application will get the most recent data,
    /// or will allow data that may be a little out of date. Allowing a little out of date
    /// data is generally much faster, so if your application does not need the very latest
    /// data, specifying that the network should not be used will give better performance.
    ///
    /// Either way, the initial response may have stale data if there is locally cached data.
    /// The callback will be called again with a more recent state when the current state is
    /// received from the server.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Return the local (cached) state, but also fetch the current state from the server.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Only return the current state from the server.
        /// </summary>
        ReadNetworkOnly
    }
}
