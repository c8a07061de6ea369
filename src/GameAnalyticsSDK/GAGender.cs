/*
 * Gender values stored as ints, with Undefined 0 before male and female.
 */
namespace GameAnalyticsSDK {
    public enum GAGender : int {
        Undefined = 0,
        male = 1,
        female = 2,
    }
}
