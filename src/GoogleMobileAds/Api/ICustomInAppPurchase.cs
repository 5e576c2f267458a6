// ICustomInAppPurchase.cs
//
// This file contains the ICustomInAppPurchase interface and the PurchaseResolutionType enum.

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates whether a purchase was successful and how it was resolved
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is the first member, so a default or zero value of this enum reads as Failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }

    /// <summary>
    /// An in-app purchased dispatched via an external service (not GooglePlay)
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier for this purchase
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of a purchase by the {@link ICustomInAppPurchaseProcessor}.
        /// </summary>
        /// <param name="resolution"> resolution type of this purchase </param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
