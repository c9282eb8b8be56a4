namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using UnityEngine;

    // Abstract interface for a GoogleMobileAds banner client.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a BannerView object with the ad unit Id and AdSize parameters.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads the ad with an ad request.
        void LoadAd(AdRequest request);

        // Displays the BannerView.
        void ShowBannerView();

        // Hides the BannerView.
        void HideBannerView();

        // Destroys the BannerView.
        void DestroyBannerView();
    }
}
