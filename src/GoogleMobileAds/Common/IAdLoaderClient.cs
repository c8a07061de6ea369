namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Defines a client proxy for AdLoader.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns nothing, so outcomes arrive only through these events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
