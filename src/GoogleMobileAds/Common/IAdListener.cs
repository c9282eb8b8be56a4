namespace GoogleMobileAds.Common
{
    // Defines the ad lifecycle events.
    internal interface IAdListener
    {
        // Called when an ad is loaded into the banner view.
        void FireAdLoaded();

        // Called when an ad failed to load into the banner view.
        void FireAdFailedToLoad(string message);

        // Called just before presenting the user with a full screen view.
        void FireAdOpened();

        // Called just before the full screen view is about to close.
        void FireAdClosing();

        // Called just after the full screen view have closed.
        void FireAdClosed();

        // Called when an ad action could cause the user to leave the application.
        void FireAdLeftApplication();
    }
}
