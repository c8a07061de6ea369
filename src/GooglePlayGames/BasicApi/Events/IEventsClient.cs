using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    using EventCollectionCallback = System.Action<ResponseStatus, System.Collections.Generic.List<IEvent>>;
    using EventCallback = System.Action<ResponseStatus, IEvent>;

    /// <summary>
    /// Each callback receives a ResponseStatus alongside its result: a list for FetchAllEvents and
    /// a single event for FetchEvent. IncrementEvent takes a uint, so steps can never be negative.
    /// Its changes upload later, on the next server contact. DataSource chooses between
    /// cached-plus-network data and network-only data.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events known to the game, optionally reloading from the
        /// server if needed.
        /// </summary>
        /// <param name="source">Whether to force a reload or not.</param>
        /// <param name="callback">The callback to call when the events have been
        /// collected.</param>
        void FetchAllEvents(DataSource source, EventCollectionCallback callback);

        /// <summary>
        /// Fetches only a specific event, optionally reloading from the
        /// server if needed.
        /// </summary>
        /// <param name="source">Whether to force a reload or not.</param>
        /// <param name="eventId">The ID of the event to load.</param>
        /// <param name="callback">The callback to call when the events have been
        /// collected.</param>
        void FetchEvent(DataSource source, string eventId, EventCallback callback);

        /// <summary>
        /// Increments the specified event by the given amount.  If the event
        /// does not exist, creates the event locally.
        ///
        /// <para>The modified event will be uploaded the next time the
        /// client connects to the Play Games servers, or another API
        /// initiating communication with the server is called.</para>
        /// </summary>
        /// <param name="eventId">A string event ID, which can be mapped
        /// to a GUID using the Play Console.</param>
        /// <param name="stepsToIncrement">The amount to increment by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
