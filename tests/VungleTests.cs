/*
 * Tests ADManager's Vungle placements through Game's relaunch and console capture. The Vungle stub
 * fires its start, finish and playable events before playAd returns, so each send shows the whole
 * play. The tests cover which placement each method plays, the rewarded coins and FreeCoins flag,
 * the BackPress order, the AdMob fallback and the private placements dictionary.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class VungleTests
{
	[Fact]
	public void VungleDefaultAndInterstitialPlayTheirOwnPlacements()
	{
		Game.Launch();

		Assert.Contains("Vungle: played DEFAULT_PLACEMENT_ID\n", Game.Send("VungleDefault"));
		// The options print through string.Join over key–value pairs, hence "[orientation, True]".
		Assert.Contains("Vungle: played INTERSTITIAL_PLACEMENT_ID with [orientation, True]\n", Game.Send("LoadVungleIntertital", "VungleIntertital"));
	}

	[Fact]
	public void RewardedVideoAddsOneHundredPerVideoOrTellsFreeCoinsThatThereIsNone()
	{
		Game.Launch("UnityId");
		Game.Send("Vunglerewarded");
		// With UnityId empty, no rewarded video can be had on this first call, so FreeCoins is
		// expected to show.
		Assert.True(FreeCoins.show);

		string output = Game.Send("Vunglerewarded", "Vunglerewarded");
		// Splitting on a string yields one more part than it occurs, so 3 parts means exactly two
		// plays, each worth 100: 200.
		Assert.Equal(3, output.Split("Vungle: played REWARDED_PLACEMENT_ID with [userTag, test_user_id], [alertTitle, Careful!]").Length);
		Assert.False(FreeCoins.show);
		Assert.Equal(200, PlayerPrefs.GetInt("TotalScore"));
		// Launch reruns the stub's initializer, so this false lasts only until the next relaunch.
		Vungle.completeViews = false;
		Game.Send("Vunglerewarded");
		Assert.Equal(200, PlayerPrefs.GetInt("TotalScore"));

		Game.Launch();
		FreeCoins.show = true;
		// The Unity Ads stub always reports Finished, so the reward is granted and FreeCoins is
		// cleared.
		Assert.Contains("Unity Ads: rewardedVideo video finished", Game.Send("Vunglerewarded"));
		Assert.False(FreeCoins.show);
		Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void BackPressPlaysTheDefaultPlacementThenTheInterstitialThenAdmob()
	{
		Game.Launch();

		Assert.Contains("Vungle: played DEFAULT_PLACEMENT_ID", Game.Send("BackPress"));
		Assert.Contains("Vungle: played INTERSTITIAL_PLACEMENT_ID", Game.Send("BackPress"));
		Assert.Contains("AdMob interstitial AdmobInterstitialId shown", Game.Send("BackPress"));
	}

	[Fact]
	public void PauseAdFallsBackToAdmobAndLoadsANewInterstitialAfterTheNextFrame()
	{
		Game.Launch("UnityId");
		Game.Send("VungleDefault");

		// The default placement was used by the earlier send, so the pause ad falls back to AdMob
		// and reloads within the same send's frame.
		Assert.Contains("AdMob interstitial AdmobInterstitialId shown\nAdMob interstitial AdmobInterstitialId destroyed\nAdMob interstitial AdmobInterstitialId loaded\n", Game.Send("ShowLevelPauseCompleteQuitAds"));
	}

	[Fact]
	public void LoadingAndPlayingAPlacementChangeItsPlayableStateInThePlacements()
	{
		ADManager manager = Game.Launch();
		// Holds the manager's own dictionary, so later changes show in it without rereading.
		Dictionary<string, bool> placements = (Dictionary<string, bool>)typeof(ADManager).GetField("placements", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
		Assert.True(placements["DEFAULT_PLACEMENT_ID"]);

		Game.Send("VungleDefault");
		Assert.False(placements["DEFAULT_PLACEMENT_ID"]);
	}
}
