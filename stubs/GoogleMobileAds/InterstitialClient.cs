// Stands in for the ad network: an interstitial client that loads at once, refuses an empty ad
// unit id, and closes its ad itself, as nobody is there to close it.
namespace GoogleMobileAds.Api {
	public class AdRequest { }

	public class AdSize { }
}

namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;

	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
		IAdListener listener;
		string adUnitId;
		bool loaded;

		public InterstitialClient(IAdListener listener) { this.listener = listener; }
		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public bool IsLoaded() => loaded;
		public void DestroyInterstitial() { loaded = false; }

		public void LoadAd(AdRequest request) {
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded)
				listener.FireAdLoaded();
			else
				listener.FireAdFailedToLoad("No ad for an empty ad unit id");
		}

		public void ShowInterstitial() {
			System.Console.WriteLine("interstitial ad " + adUnitId);
			listener.FireAdOpened();
			listener.FireAdClosing();
			listener.FireAdClosed();
		}
	}
}
