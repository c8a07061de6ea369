namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// The discovery listener provides callbacks for when endpoints are found and lost.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when an endpoint on the network is found.  This details will be passed
        /// to ConnectToEndpoint and are required to initiate a connection.
        ///
        /// This method is called on the main thread.
        /// </summary>
        /// <param name="discoveredEndpoint">The endpoint the connection request should be sent to.
        /// When endpoints are discovered in this method, <seealso cref="IConnectionRequest" />
        /// objects are sent to that endpoint.  For the endpoint to accept the connection
        /// request, the endpoint's name must match.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when an endpoint on the network is lost.  This will happen if the endpoint
        /// stops advertising, or if Nearby Connections is reset or stopped.  In addition, an
        /// endpoint can lost when the service becomes temporarily unavailable due to radio/
        /// bluetooth issues or similar.
        ///
        /// This method is called on the main thread.
        /// </summary>
        /// <param name="lostEndpointId">The endpoint id for the lost endpoint.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
