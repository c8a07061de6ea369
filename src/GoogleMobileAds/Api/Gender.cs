/*
 * Gender values for the ads API: Unknown 0, Male 1, Female 2.
 */
namespace GoogleMobileAds.Api
{
    using UnityEngine;

    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
