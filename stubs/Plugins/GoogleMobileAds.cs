// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api). There is no ad service: requests
// load at once, and what a banner or interstitial does is printed.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) => Console.WriteLine("Ads: initialized " + appId);
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		readonly string adUnitId;
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		/// <summary>
		/// Always loads at once and never raises OnAdFailedToLoad, unlike the plugin, which loads
		/// over the network and can fail.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("Ads: banner " + adUnitId + " loaded at the " + position);
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Show() => Console.WriteLine("Ads: banner shown at the " + position);
		public void Hide() => Console.WriteLine("Ads: banner hidden");
		public void Destroy() => Console.WriteLine("Ads: banner destroyed");

		public void SetPosition(AdPosition adPosition)
		{
			position = adPosition;
			Console.WriteLine("Ads: banner moved to the " + position);
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("Ads: interstitial " + adUnitId + " loaded");
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		// An interstitial is shown once.
		public void Show()
		{
			loaded = false;
			Console.WriteLine("Ads: interstitial shown");
		}
	}
}
