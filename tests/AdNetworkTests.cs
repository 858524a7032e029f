/*
 * Tests ADManager's AdMob, Facebook and Unity Ads use by reading what the ad stubs print.
 * Game.Launch resets every static, sets the id environment variables and starts the game.
 * Game.Read empties the captured console, so each assertion sees only what was printed since the
 * previous read. The tests either send method names through Program, which runs a frame after
 * each, or call ADManager's static methods directly, which runs no frame.
 */
using System.Reflection;
using AudienceNetwork;
using UnityEngine;
using Xunit;

public class AdNetworkTests
{
	[Fact]
	public void AdmobInterstitialShowsOncePerLoadAndNotOnceAdsAreRemoved()
	{
		Game.Launch();
		// Discards the start-up load line, so the next read holds only the two show calls.
		Game.Read();
		ADManager.ShowInterstitial();
		ADManager.ShowInterstitial();
		// The first show clears the stub's loaded flag, so the second call is expected to print
		// the not-ready line instead of a second show.
		Assert.Equal("AdMob interstitial AdmobInterstitialId shown\nAd is not ready to show yet.\n", Game.Read());

		// No reload appeared between the two calls, so the destroy and the fresh load are expected
		// on the next Update or OnGUI.
		Program.Frame();
		Assert.Equal("AdMob interstitial AdmobInterstitialId destroyed\nAdMob interstitial AdmobInterstitialId loaded\n", Game.Read());
		Assert.Contains("AdMob interstitial AdmobInterstitialId shown\n", Game.Send("ShowInterstitial"));

		// Set after Launch, because Launch wipes PlayerPrefs. With RemoveAD at 1 not even the
		// not-ready line may appear.
		PlayerPrefs.SetInt("RemoveAD", 1);
		ADManager.ShowInterstitial();
		Assert.Equal("", Game.Read());
	}

	[Fact]
	public void AdmobBannersTakeTheirOwnIdSizeAndPlaceAreReplacedAndHidden()
	{
		Game.Launch();
		string output = Game.Send("ShowAdmobSmallBannerAtTopLeft", "ShowAdmobSmallBannerAtTopRight", "ShowAdmobLargeBannerAtBottomLeft", "ShowAdmobLargeBannerAtBottomRight", "ShowSmartbanner",
			"ShowAdmobLargeBannerAtBottomLeft_AS_Small", "ShowAdmobLargeBannerAtBottomRight_AS_Small", "ShowAdmobSmallBannerAtTopLeft",
			"HideAdmobSmallBannerAtTopLeft", "HideAdmobSmallBannerAtTopRight", "HideAdmobLargeBannerAtBottomLeft", "HideAdmobLargeBannerAtBottmRight", "HideAdmobSmartBanner");
		// Each entry is the stub's banner name: id, size and position. For example, the _AS_Small
		// call for BottomLeft destroys the MediumRectangle there and loads a Banner with the same
		// id and place. Small banners are hidden on hide, while large and smart ones are
		// destroyed.
		string[] banners =
		{
			"AdmobBannerIdTop Banner at TopLeft loaded", "AdmobBannerIdBottom Banner at TopRight loaded",
			"AdmobBannerIdLeft MediumRectangle at BottomLeft loaded", "AdmobBannerIdRight MediumRectangle at BottomRight loaded",
			"AdmobSmartBannerId SmartBanner at Bottom loaded",
			"AdmobBannerIdLeft MediumRectangle at BottomLeft destroyed", "AdmobBannerIdLeft Banner at BottomLeft loaded",
			"AdmobBannerIdRight MediumRectangle at BottomRight destroyed", "AdmobBannerIdRight Banner at BottomRight loaded",
			"AdmobBannerIdTop Banner at TopLeft destroyed",
			"AdmobBannerIdTop Banner at TopLeft hidden", "AdmobBannerIdBottom Banner at TopRight hidden",
			"AdmobBannerIdLeft Banner at BottomLeft destroyed", "AdmobBannerIdRight Banner at BottomRight destroyed",
			"AdmobSmartBannerId SmartBanner at Bottom destroyed"
		};
		// Contains checks only that each line is there, not their order or count.
		foreach (string banner in banners)
			Assert.Contains("AdMob banner " + banner + "\n", output);

		Game.Launch();
		PlayerPrefs.SetInt("RemoveAD", 1);
		Assert.DoesNotContain("AdMob banner", Game.Send("ShowAdmobSmallBannerAtTopLeft", "ShowAdmobSmallBannerAtTopRight", "ShowAdmobLargeBannerAtBottomLeft", "ShowAdmobLargeBannerAtBottomRight",
			"ShowAdmobLargeBannerAtBottomLeft_AS_Small", "ShowAdmobLargeBannerAtBottomRight_AS_Small", "ShowSmartbanner",
			"HideAdmobSmallBannerAtTopLeft", "HideAdmobSmallBannerAtTopRight", "HideAdmobLargeBannerAtBottomLeft", "HideAdmobLargeBannerAtBottmRight", "HideAdmobSmartBanner"));
	}

	[Fact]
	public void FacebookInterstitialShowsWhenLoadedAndAsksForANewOneEitherWay()
	{
		ADManager manager = Game.Launch();
		// Keeps the ad that is about to be shown, because the show is expected to replace the
		// field with a newly loaded ad. Closing the old one is what the test triggers below.
		InterstitialAd shownAd = (InterstitialAd)typeof(ADManager).GetField("interstitialAd", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
		Assert.Contains("Facebook interstitial FacebookInterstitialId shown\nFacebook interstitial FacebookInterstitialId loaded\n", Game.Send("ShowFacebookInterstitial"));
		// The user closes the shown ad once its replacement has loaded: the replacement shows next.
		shownAd.interstitialAdDidClose();
		Assert.Contains("Facebook interstitial FacebookInterstitialId shown\n", Game.Send("ShowFacebookInterstitial"));

		// The empty id reaches the ad as "", so its load at start-up fails.
		Game.Launch("FacebookInterstitialId");
		Assert.Contains("Facebook interstitial: no placement id\n", Game.Read());
		// With no ad loaded, the send is expected to dispose the failed ad and try again, and not
		// to show it. The empty id gives the two spaces in "interstitial  disposed".
		Assert.StartsWith("Facebook interstitial  disposed\nFacebook interstitial: no placement id\nShowFacebookInterstitial done", Game.Send("ShowFacebookInterstitial"));
	}

	[Fact]
	public void FacebookBannerShowsAboveTheBottomEdgeAndIsDisposedOnReloadAndHide()
	{
		Game.Launch();
		// With the stub's Screen.height of 1080, the expected y is 1030, so the banner sits 50
		// above the bottom edge.
		string shown = "Facebook banner FacebookBannerId shown at y " + (Screen.height - 50) + "\n";
		Assert.Contains(shown, Game.Send("LoadFacebookBanner"));
		// A second load must dispose the banner already shown before showing the new one.
		Assert.Contains("Facebook banner FacebookBannerId disposed\n" + shown, Game.Send("LoadFacebookBanner"));
		Assert.Contains("Facebook banner FacebookBannerId disposed\n", Game.Send("HideFacebookBanner"));
	}

	[Fact]
	public void ExitFailCompletePauseAdShowsUnityAdsWhenReadyElseAdmob()
	{
		Game.Launch();
		// UnityId " 1234 " initialises Unity Ads, so IsReady is true and the plain video is shown.
		Assert.Contains("Unity Ads: video shown\n", Game.Send("ShowExitFailCompletePauseAd"));

		// With UnityId empty, Unity Ads never initialises and the AdMob interstitial is expected
		// instead.
		Game.Launch("UnityId");
		Assert.Contains("AdMob interstitial AdmobInterstitialId shown\n", Game.Send("ShowExitFailCompletePauseAd"));
	}

	[Fact]
	public void OnDestroyDisposesTheFacebookInterstitialAndBanner()
	{
		ADManager manager = Game.Launch();
		Game.Send("LoadFacebookBanner");
		// Main calls OnDestroy only after all arguments, so the test calls it directly.
		Program.Call(manager, "OnDestroy");
		string output = Game.Read();

		Assert.Contains("Facebook interstitial FacebookInterstitialId disposed\n", output);
		Assert.Contains("Facebook banner FacebookBannerId disposed\n", output);
	}
}
