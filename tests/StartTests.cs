/*
 * Checks what Awake and Start leave behind: Unity Ads initialised, the AdMob interstitial loaded
 * and the Instance set.
 */
using UnityEngine.Advertisements;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartUpInitialisesUnityAdsWithTheTrimmedIdAndLoadsTheAdmobInterstitial()
	{
		ADManager manager = Game.Launch();
		string output = Game.Read();

		Assert.True(Advertisement.isInitialized);
		// Game sets UnityId to " 1234 ", so the single space here shows that the id was trimmed.
		Assert.Contains("Unity Ads: initialised with game id 1234\n", output);
		Assert.Contains("AdMob interstitial AdmobInterstitialId loaded", output);
		Assert.Same(manager, ADManager.Instance);
	}
}
