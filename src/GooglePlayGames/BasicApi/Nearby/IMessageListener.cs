namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// The callback interface regarding incoming messages. One instance of a listener
    /// may be used across multiple endpoints and messages.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called whenever we receive a message from a remote endpoint.  This
        /// method will be called from the main thread any time a message is received.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">The message received.</param>
        /// <param name="isReliableMessage"><c>true</c> if this was a reliable
        /// message, <c>false</c> otherwise.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                               bool isReliableMessage);

        /// <summary>
        /// Called whenever a remote endpoint stops communicating for a reason other than
        /// calling Disconnect.  This can be the result of explicitly rejecting the
        /// connection request, if the device has gone out of range, or if Nearby
        /// Connections has been turned off.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
