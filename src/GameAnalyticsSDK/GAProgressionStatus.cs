/*
 * Progression states Start, Complete and Fail, with Undefined as 0.
 */
namespace GameAnalyticsSDK {
    public enum GAProgressionStatus : int {
        Undefined = 0,
        Start = 1,
        Complete = 2,
        Fail = 3,
    }
}
