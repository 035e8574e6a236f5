namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Banner ad client interface used by platform specific code to call to the ad object.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Takes the ad unit id, the size and one of the AdPosition placements.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}
