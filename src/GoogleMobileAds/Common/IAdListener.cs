namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Callbacks a platform client raises on ad lifecycle events. FireAdClosing comes before
    /// FireAdClosed, and FireAdFailedToLoad passes the error text.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an Ad is loaded.
        /// </summary> 
        void FireAdLoaded();

        /// <summary>
        /// Called when an Ad fails to load.
        /// </summary> 
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an Ad opens an internal Browser.
        /// </summary> 
        void FireAdOpened();

        /// <summary>
        /// Called before an Ad closes an internal Browser.
        /// </summary> 
        void FireAdClosing();

        /// <summary>
        /// Called after an Ad closes an internal Browser.
        /// </summary> 
        void FireAdClosed();

        /// <summary>
        /// Called when an Ad requests to open an external Browser/Market.
        /// </summary> 
        void FireAdLeftApplication();
    }
}
