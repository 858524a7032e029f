// Stand-in for the Vungle SDK (the global class Vungle), an ad service that can't be had here:
// a placement given to init has an ad once loaded, until it is played; each video is watched to
// its end unless completeViews is false.
using System;
using System.Collections.Generic;

public class AdFinishedEventArgs
{
	public bool WasCallToActionClicked { get; set; }
	public bool IsCompletedView { get; set; }
}

public static class Vungle
{
	static List<string> placements = new List<string>();
	static HashSet<string> available = new HashSet<string>();
	public static bool completeViews = true;

	public static event Action<string> onAdStartedEvent;
	public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<string, bool> adPlayableEvent;
	public static event Action<string> onLogEvent;
	public static event Action onInitializeEvent;

	public static void init(string appId, string[] placementIds)
	{
		placements = new List<string>(placementIds);
		Console.WriteLine("Vungle: initialised " + appId + " with " + placementIds.Length + " placements");
		onInitializeEvent?.Invoke();
	}

	public static void loadAd(string placementId)
	{
		if (!placements.Contains(placementId))
			onLogEvent?.Invoke("no placement " + placementId);
		else
		{
			available.Add(placementId);
			adPlayableEvent?.Invoke(placementId, true);
		}
	}

	public static bool isAdvertAvailable(string placementId)
	{
		return available.Contains(placementId);
	}

	public static void playAd(string placementId)
	{
		playAd(null, placementId);
	}

	public static void playAd(Dictionary<string, object> options, string placementId)
	{
		if (!available.Remove(placementId))
		{
			onLogEvent?.Invoke("no ad to play for " + placementId);
			return;
		}
		onAdStartedEvent?.Invoke(placementId);
		Console.WriteLine("Vungle: played " + placementId + (options == null ? "" : " with " + string.Join(", ", options)));
		onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs { IsCompletedView = completeViews });
		adPlayableEvent?.Invoke(placementId, false);
	}
}
