// Stand-in for the Facebook Audience Network SDK (AudienceNetwork), an ad service that can't be
// had here: an ad loads when it has a placement id; a shown interstitial stays open until the
// user closes it (its interstitialAdDidClose is called), and a disposed one no longer shows.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdSize
	{
		BANNER_HEIGHT_50
	}

	public enum AdPosition
	{
		TOP
	}

	public static class AdSettings
	{
		/// <summary>
		/// This stub ignores the hash, whereas the Audience Network SDK registers the device so
		/// that it is served test ads.
		/// </summary>
		public static void AddTestDevice(string deviceIdHash)
		{
		}
	}

	public class InterstitialAd
	{
		string placementId;
		bool disposed;
		public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, interstitialAdDidClose;
		public Action<string> InterstitialAdDidFailWithError;

		public InterstitialAd(string placementId)
		{
			this.placementId = placementId;
		}

		public void Register(GameObject gameObject)
		{
		}

		/// <summary>
		/// Here the load callbacks run before LoadAd returns, whereas the SDK fetches the ad over
		/// the network and calls back later.
		/// </summary>
		public void LoadAd()
		{
			if (string.IsNullOrEmpty(placementId))
			{
				Console.WriteLine("Facebook interstitial: no placement id");
				InterstitialAdDidFailWithError("no placement id");
				return;
			}
			Console.WriteLine("Facebook interstitial " + placementId + " loaded");
			InterstitialAdDidLoad();
		}

		public void Show()
		{
			if (disposed)
			{
				Console.WriteLine("Facebook interstitial " + placementId + ": disposed, not shown");
				return;
			}
			Console.WriteLine("Facebook interstitial " + placementId + " shown");
			InterstitialAdWillLogImpression();
		}

		public void Dispose()
		{
			disposed = true;
			Console.WriteLine("Facebook interstitial " + placementId + " disposed");
		}
	}

	public class AdView : UnityEngine.Object
	{
		string placementId;
		public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
		public Action<string> AdViewDidFailWithError;

		public AdView(string placementId, AdSize size)
		{
			this.placementId = placementId;
		}

		public void Register(GameObject gameObject)
		{
		}

		public void LoadAd()
		{
			if (string.IsNullOrEmpty(placementId))
			{
				Console.WriteLine("Facebook banner: no placement id");
				AdViewDidFailWithError("no placement id");
				return;
			}
			AdViewDidLoad();
		}

		public bool Show(double y)
		{
			Console.WriteLine("Facebook banner " + placementId + " shown at y " + y);
			AdViewWillLogImpression();
			return true;
		}

		public void Dispose()
		{
			destroyed = true;
			Console.WriteLine("Facebook banner " + placementId + " disposed");
		}
	}
}

namespace AudienceNetwork.Utility
{
	public static class AdUtility
	{
		public static double height()
		{
			return Screen.height;
		}
	}
}
