/*
 * Callbacks for an ad's lifecycle events; only a failed load carries a message string.
 */
namespace GoogleMobileAds.Common
{
    // AdListener interface.
    internal interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    };
}
