using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for platform specific implementations of custom native template ads.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Either event can fire for one LoadAd call, depending on whether the load succeeds or
        /// fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
