// ICustomInAppPurchaseProcessor.cs
//
// This file contains the ICustomInAppPurchaseProcessor interface, which is the interface
// that must be implemented by all implementations of ICustomInAppPurchaser.

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface to to describe a class that can process in-app purchases started in the
    /// Unity Interface
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Interface method to process an in-app purchase
        /// </summary>
        /// <param name="purchase">the requested in-app purchase</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
