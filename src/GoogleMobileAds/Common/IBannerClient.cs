// Interface for the banner client. This banner client wraps the ad in a MonoBehaviour
// so that Update can be called.

using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for platform specific implementations of Admob banners.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// These events let AdsManager and the other code that shows ads react to the banner's
        /// lifecycle, from load through to closing or the user leaving the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// If a load fails, OnAdFailedToLoad fires instead of OnAdLoaded, and the failure details
        /// come in AdFailedToLoadEventArgs.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Raised when a click sends the user out of the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Create a platform specific BannerView object.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad Position.</param>
        void CreateBannerView(
            string adUnitId,
            AdSize adSize,
            AdPosition position);

        /// <summary>
        /// Load an Ad.
        /// </summary>
        /// <param name="request">Extra parameters for ad request</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Show the ad.
        /// This also resumes ad and never blocks user interaction with the ad.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hide the ad.
        /// This also pauses ad and user action could be blocked by the ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
