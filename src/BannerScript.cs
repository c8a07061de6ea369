using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class BannerScript : MonoBehaviour {

	public BannerView bannerView;
	/// <summary>
	/// Static: holds the result of the last banner load of any instance.
	/// </summary>
	public static bool BannerFailed;

	void Start () {
		// A banner is requested as soon as the object starts.
		RequestBanner ();
	}

	public void RequestBanner()
	{
		//a failed banner is replaced by a new one
		if (bannerView != null)
			bannerView.Destroy ();

		bannerView = new BannerView ("BANNER_AD_UNIT_ID_PLACEHOLDER", AdSize.Banner, AdPosition.Top);
		bannerView.OnAdLoaded += HandleOnAdLoaded;
		bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	//while the number keyboard is open
	public void ToTheBottom()
	{
		// Moves the existing banner; bannerView is set only once RequestBanner has run.
		bannerView.SetPosition (AdPosition.Bottom);
	}

	void HandleOnAdLoaded(object sender, EventArgs args)
	{
		BannerFailed = false;
	}

	void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		BannerFailed = true;
	}
}
