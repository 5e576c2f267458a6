// IDefaultInAppPurchaseProcessor.cs
//
// This file contains the in-app-purchase API, which backs the Google InAppBilling interface
// for non-forwarded purchase requests.  The Unity developer receives callbacks when an
// in app purchase is started via IDefaultInAppPurchaser.OnPurchaseStarted(purchaseInfo),
// when it finishes via IDefaultInAppPurchaser.OnPurchaseCompleted(result).

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that must be implemented by all implementations of IDefaultInAppPurchaser
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Callback interface that is called upon completion of a purchase
        ///
        /// To perform the actual purchase, your async method needs to call
        /// IDefaultInAppPurchaseResult.FinishPurchase(bool finishPurchase).
        ///
        /// </summary>
        /// <param name="result">Result from the InAppPurchase API</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Callback interface that will be called before InAppBilling makes a content
        /// request for the given SKU.
        /// </summary>
        /// <param name="sku">Requested SKU for the IDefaultInAppPurchaseRequestInfo </param>
        /// <returns>
        /// <c>true</c>, if the sku is a valid item for the class that implements this interface,
        /// In this case, the result of this call will be stored in the IInAppPurchaseResult for this SKU.
        /// <c>false</c>, if the sku is not valid and will not be processed (set isValidPurchase
        /// to false for the Result for the sku.
        /// </returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the string representation of your app's Android Public Key, which is needed for
        /// signature checks during the purchase processing.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
