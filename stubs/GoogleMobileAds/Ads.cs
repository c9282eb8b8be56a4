// Stand-in for the ad plugin's classes (not the plugin's code): no network and no real ads;
// each call prints what it does.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        // Every request here is a test request: no ads are served.
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }

            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

        public void LoadAd(AdRequest request) { Console.WriteLine("banner loaded at " + position); }

        public void Destroy() { Console.WriteLine("banner destroyed"); }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("interstitial loaded");
        }

        public bool IsLoaded() { return loaded; }

        public void Show() { Console.WriteLine("interstitial shown"); }

        public void Destroy() { Console.WriteLine("interstitial destroyed"); }
    }
}
