namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// Various types of native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Only member, implicitly 0, so it equals the default value.
        /// </summary>
        CustomTemplate,
    }
}
