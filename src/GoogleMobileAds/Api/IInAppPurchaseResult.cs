namespace GoogleMobileAds.Api
{
    // An interface representing an In App Purchase result.
    public interface IInAppPurchaseResult
    {
        // Finalizes the In App Purchase to ensure it doesn't expire.
        void FinishPurchase();

        // The product ID of the In App Purchase product.
        string ProductId { get; }
    }
}
