namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Abstract interface for a GoogleMobileAds interstitial client.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an Interstitial object with an ad unit Id.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad with an ad request.
        void LoadAd(AdRequest request);

        // Returns true if an Interstitial ad has loaded; otherwise, false.
        bool IsLoaded();

        // Shows the Interstitial.
        void ShowInterstitial();

        // Destroys the Interstitial ad.
        void DestroyInterstitial();

        // Sets the in-apps purchase listener.
        void SetInAppPurchaseParams(
            IInAppPurchaseListener listener,
            string androidPublicKey);
    }
}
