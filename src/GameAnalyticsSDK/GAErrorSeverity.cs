/*
 * Error severity levels stored as ints, from Undefined 0 to Critical 5.
 */
namespace GameAnalyticsSDK {
    public enum GAErrorSeverity : int {
        Undefined = 0,
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Critical = 5,
    }
}
