namespace GoogleMobileAds.Api
{
    // An interface for consuming In App Purchases.
    public interface IInAppPurchaseHandler
    {
        // This method is invoked when an In App Purchase process is completed.
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Returns whether the purchase with this product ID should be accepted.
        /// </summary>
        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }
}
