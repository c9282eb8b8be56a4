using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Each call creates a new ad object and starts loading it; the caller owns it and must destroy it
/// before replacing it.
/// </summary>
public class AdController {

    public BannerView RequestBanner()
    {

        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";

        BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Requests from the simulator and the listed devices are served as test ads.
        AdRequest request = new AdRequest.Builder()
       .AddTestDevice(AdRequest.TestDeviceSimulator)
       .AddTestDevice("TEST_DEVICE_ID_1")
       .AddTestDevice("TEST_DEVICE_ID_2")
       .Build();
        bannerView.LoadAd(request);
        return bannerView;
    }

    public InterstitialAd RequestInterstitial()
    {

        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";

        InterstitialAd interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder()
        .AddTestDevice(AdRequest.TestDeviceSimulator)
        .AddTestDevice("TEST_DEVICE_ID_1")
        .AddTestDevice("TEST_DEVICE_ID_2")
        .Build();

        interstitial.LoadAd(request);
        return interstitial;
    }

}
