// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api, AdMob), an ad service that can't
// be had here: an interstitial loads when it has an ad unit id and is shown once per load.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		Banner,
		MediumRectangle,
		SmartBanner
	}

	public enum AdPosition
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Bottom
	}

	public static class MobileAds
	{
		public static void Initialize(string appId)
		{
			Console.WriteLine("AdMob: initialised with app id " + appId);
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		string name;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			name = "AdMob banner " + adUnitId + " " + adSize + " at " + position;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine(name + " loaded");
		}

		public void Hide()
		{
			Console.WriteLine(name + " hidden");
		}

		public void Destroy()
		{
			Console.WriteLine(name + " destroyed");
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			Console.WriteLine(loaded ? "AdMob interstitial " + adUnitId + " loaded" : "AdMob interstitial: no ad unit id");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine(loaded ? "AdMob interstitial " + adUnitId + " shown" : "AdMob interstitial: not ready");
			loaded = false;
		}

		public void Destroy()
		{
			Console.WriteLine("AdMob interstitial " + adUnitId + " destroyed");
		}
	}
}
