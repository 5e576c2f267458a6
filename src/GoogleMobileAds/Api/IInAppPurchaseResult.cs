// IInAppPurchaseResult.cs
//
// This file contains the IInAppPurchaseResult interface. Classes implementing this
// interface are stored when an in-app purchase starts via using

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An in-app purchased dispatched via an external service (not GooglePlay)
    ///  </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID of the purchased item
        /// </summary>
        /// <value>The product ID (SKU) of the purchased item</value>
        string ProductId { get; }

        /// <summary>
        /// Perfmorms finish purchase for this result
        /// </summary>
        void FinishPurchase();
    }
}
