namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-specific banner operations. CreateBannerView must run before LoadAd or show/hide,
    /// and nothing may be called after DestroyBannerView.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a BannerView.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads a new banner ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the BannerView on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the BannerView from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the BannerView and frees all memory associated with it.
        /// </summary>
        void DestroyBannerView();
    }
}
