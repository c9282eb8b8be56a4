namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Defines the in-app purchase ad event.
    internal interface IInAppPurchaseListener
    {
        // Called when the user has completed an in-app-purchase with an ad event.
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        // Called to validate the purchase when stored locally on the device.
        bool FireIsValidPurchase(string sku);
    }
}
