/*
 * Resource flow direction, either Source 1 or Sink 2, with Undefined as 0.
 */
namespace GameAnalyticsSDK {
    public enum GAResourceFlowType : int {
        Undefined = 0,
        Source = 1,
        Sink = 2,
    }
}
