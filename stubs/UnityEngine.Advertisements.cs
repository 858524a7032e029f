// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here:
// initialised only with a non-empty game id, and every video then plays to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId)
		{
			isInitialized = !string.IsNullOrEmpty(gameId);
			Console.WriteLine(isInitialized ? "Unity Ads: initialised with game id " + gameId : "Unity Ads: no game id");
		}

		public static bool IsReady()
		{
			return isInitialized;
		}

		public static void Show()
		{
			Console.WriteLine("Unity Ads: video shown");
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("Unity Ads: " + placementId + " video finished");
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
