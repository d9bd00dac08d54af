namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-specific interstitial operations. Create once, load, check IsLoaded, then show;
    /// destroy only once, when the ad is no longer visible.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Initializes a new interstitial ad with the adUnitId, can only be called once per client.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Requests an ad for the unit given at creation.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// True once an ad is ready to be shown.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad. Should call if and only if ad completely invisible to user
        /// as this function can only be called once per client.
        /// </summary>
        void DestroyInterstitial();
    }
}
