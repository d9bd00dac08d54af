using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Loads interstitial ads and shows one on request; the next is requested after each close.
/// </summary>
public class AdController : MonoBehaviour, IAdListener {
	public string interstitialId;

	static AdController instance;
	IGoogleMobileAdsInterstitialClient interstitial;

	void Awake () {
		instance = this;
		RequestInterstitial ();
	}

	void RequestInterstitial () {
		interstitial = new InterstitialClient (this);
		interstitial.CreateInterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest ());
	}

	public static void ShowInterstitial (bool show) {
		if (instance == null)
			return;
		// A client loads once, so a failed load is retried with a new one.
		if (!instance.interstitial.IsLoaded ())
			instance.RequestInterstitial ();
		else if (show)
			instance.interstitial.ShowInterstitial ();
	}

	public void FireAdLoaded () { }
	public void FireAdFailedToLoad (string message) { Debug.Log (message); }
	public void FireAdOpened () { }
	public void FireAdClosing () { }
	public void FireAdLeftApplication () { }

	public void FireAdClosed () {
		interstitial.DestroyInterstitial ();
		RequestInterstitial ();
	}
}
