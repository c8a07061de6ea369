using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdScript : MonoBehaviour {

	InterstitialAd interstitial;
	public static bool IsFailed;

	public void RequestInterstitial()
	{
		// Each request replaces the previous interstitial; its handlers stay on the old one.
		interstitial = new InterstitialAd ("INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER");
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowInterstitial()
	{
		// Nothing is shown before the first request or while the ad is still loading.
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
			//refill the counter, the next level start requests a new one
			ControllerScript.ToShowAds = ControllerScript.TimesToNextAd;
		}
	}

	void HandleOnAdLoaded(object sender, EventArgs args)
	{
		IsFailed = false;
	}

	void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		IsFailed = true;
	}
}
