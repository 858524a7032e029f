/*
 * Drives ad display across Vungle, Unity Ads, Facebook Audience Network and AdMob from one scene
 * object, with public methods that try networks in a fixed fallback order. Awake builds the Vungle
 * placement list, starts Unity Ads and Vungle and hooks Vungle events; Start then preloads Vungle,
 * Facebook and AdMob interstitials. AdMob views and the interstitial live in static fields, and
 * the static `shown` flag links the show methods to Update, which requests a fresh interstitial
 * after one has been shown. Completed rewarded videos from Unity Ads or Vungle add 100 to the
 * "TotalScore" player pref.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using AudienceNetwork;
using AudienceNetwork.Utility;
using GoogleMobileAds.Api;

public class ADManager : MonoBehaviour
{
	public static string VungleDefaultId = "DEFAULT_PLACEMENT_ID";
	public static string VungleInterstitalId = "INTERSTITIAL_PLACEMENT_ID";
	public static string VungleRewardedId = "REWARDED_PLACEMENT_ID";
	public static string zoneId = "rewardedVideo";

	private static ADManager _instance;

	/// <summary>
	/// Lazily finds the ADManager already in the scene on first access and marks its GameObject to
	/// survive scene loads; later calls return the cached object.
	/// </summary>
	public static ADManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ADManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}

			return _instance;
		}
	}


	static BannerView Top_LeftbannerView;
	static BannerView Top_RightbannerView;
	static BannerView Bottom_LeftLargebannerView;
	static BannerView Bottom_RightLargebannerView;
	static BannerView Smartbannerview;
	static GoogleMobileAds.Api.InterstitialAd interstitial;
	/// <summary>
	/// Set by every AdMob interstitial show; Update polls it so a new interstitial is requested
	/// once the shown one reports not loaded.
	/// </summary>
	static bool shown;


	// FACEBOOK
	private AudienceNetwork.InterstitialAd interstitialAd;
	private AdView adView;
	private AudienceNetwork.AdPosition currentAdViewPosition;
	private bool isLoaded;
	[SerializeField]
	private string AdmobInterstitialId, AdmobBannerIdTop, AdmobBannerIdBottom, AdmobBannerIdLeft, AdmobBannerIdRight, AdmobSmartBannerId,FacebookInterstitialId, FacebookBannerId, UnityId;
	/// <summary>
	/// Centers a 600 by 150 window, so on a 1920 by 1080 screen it starts at (660, 465).
	/// </summary>
	Rect windowRect = new Rect((Screen.width - 600) / 2, (Screen.height - 150) / 2, 600, 150);
	bool show;




	private bool adInited;

	private string androidAppID = "YOUR_VUNGLE_APP_ID";
	/// <summary>
	/// Maps each Vungle placement id to whether it is currently playable; adPlayableEvent keeps the
	/// values current.
	/// </summary>
	private Dictionary<string, bool> placements = new Dictionary<string, bool>
	{
		{VungleDefaultId, false},
		{VungleInterstitalId, false},
		{VungleRewardedId, false}
	};
	/// <summary>
	/// Filled from the dictionary keys in Awake; the code uses index 0 as the default placement, 1
	/// as the interstitial and 2 as the rewarded one.
	/// </summary>
	private List<string> placementIdList;


	/// <summary>
	/// Draws the alert only while `show` is true; the Ok button in DialogWindow clears it.
	/// </summary>
	void OnGUI()
	{
		if (show)
		{
			windowRect = GUI.Window(0, windowRect, DialogWindow, "Alert");
		}
	}

	void DialogWindow(int windowID)
	{

		float y = 20;

		GUI.Label(new Rect(5, y, windowRect.width - 50, 20), "Your Advertisement Can't Load Sucessfully");

		GUI.Label(new Rect(5, y + 30, windowRect.width - 50, 20), "Your Connection Was Loss / Bad Connection / Add Availble After 100 sec");


		// Width is 600 - 500 = 100, so the button spans 250 to 350, centered in the window, and y
		// + 100 = 120 keeps it inside the 150-high window.
		if (GUI.Button(new Rect(250, y + 100, windowRect.width - 500, 20), "Ok"))
		{
			show = false;
		}
	}




	/// <summary>
	/// Runs before Start, so placementIdList exists before Start's LoadVungleDefault indexes it.
	/// </summary>
	private void Awake()
	{
		// Undoes any pause left in timeScale when this object wakes.
		Time.timeScale = 1;
		string[] placementList = new string[placements.Keys.Count];
		placements.Keys.CopyTo(placementList, 0);
		placementIdList = new List<string>(placements.Keys);
		InitUnityadd(UnityId.Trim());
		Vungle.init (androidAppID, placementList);
		initializeEventHandlers ();
	}
	void Start()
	{
		LoadVungleDefault();
		LoadFacebookInterstitial();
		MobileAds.Initialize("YOUR_ADMOB_APP_ID");
		this.RequestInterstitial();
	}

	/// <summary>
	/// Once a shown interstitial is dismissed, IsLoaded turns false, which triggers a reload and
	/// clears the flag so it happens once per show.
	/// </summary>
	void Update()
	{
		if (shown)
		{
			if (interstitial.IsLoaded())
			{
			}
			else
			{
				this.RequestInterstitial();
				shown = false;
			}
		}


	}

	private void loadvungle()
	{
		LoadVungleIntertital();
		LoadVungleRewarded();

	}

	public void LoadVungleDefault()
	{
		Vungle.loadAd (placementIdList[0]);


	}

	public void VungleDefault()
	{
		Vungle.playAd(placementIdList[0]);

	}
	public void LoadVungleIntertital()
	{
		Vungle.loadAd(placementIdList[1]);
	}

	public void VungleIntertital()
	{
		Dictionary<string,object> settings = new Dictionary<string, object>();
		settings["orientation"] = true;
		Vungle.playAd(settings, placementIdList[1]);
	}
	public void LoadVungleRewarded()
	{
		Vungle.loadAd(placementIdList[2]);
	}

	/// <summary>
	/// Tries a loaded Vungle rewarded placement first, then a ready Unity Ads rewarded video, and
	/// otherwise only reloads and sets FreeCoins.show to true; every branch re-requests the
	/// rewarded and interstitial placements.
	/// </summary>
	public void Vunglerewarded()
	{
		if (Vungle.isAdvertAvailable(placementIdList[2]))
		{
			Dictionary<string, object> options = new Dictionary<string, object>();
			options["userTag"] = "test_user_id";
			options["alertTitle"] = "Careful!";
			options["alertText"] = "If the video isn't completed you won't get your reward! Are you sure you want to close early?";
			options["closeText"] = "Close";
			options["continueText"] = "Keep Watching";
			Vungle.playAd(options, placementIdList[2]);
			// Reloads right after playAd so the next rewarded and interstitial ads start loading
			// immediately.
			Vungle.loadAd(placementIdList[2]);
			Vungle.loadAd(placementIdList[1]);
			FreeCoins.show = false;
		}
		else if (Advertisement.IsReady())
		{
			ShowOptions showOptions = new ShowOptions();
			showOptions.resultCallback = HandleShowResult;
			Advertisement.Show(zoneId, showOptions);
			Vungle.loadAd(placementIdList[2]);
			Vungle.loadAd(placementIdList[1]);
		}
		else
		{

			Vungle.loadAd(placementIdList[2]);
			Vungle.loadAd(placementIdList[1]);
			FreeCoins.show = true;
		}

	}

	/// <summary>
	/// Skips initialization when Unity Ads is already initialized, so repeated calls are harmless.
	/// </summary>
	public void InitUnityadd(string _unityid)
	{
		if (!Advertisement.isInitialized)
		{
			Advertisement.Initialize(_unityid);
		}

	}

	public void LoadFacebookInterstitial()
	{
		// A new InterstitialAd replaces the field on every call, including right after Show, so
		// the close handler disposes the instance it was set on, not the one the field holds.
		this.interstitialAd = new AudienceNetwork.InterstitialAd(FacebookInterstitialId);
		// This local copy is what the close delegate captures.
		AudienceNetwork.InterstitialAd interstitialAd = this.interstitialAd;
		this.interstitialAd.Register(this.gameObject);
		AdSettings.AddTestDevice("YOUR_TEST_DEVICE_HASH");

		// Set delegates to get notified on changes or when the user interacts with the ad.
		this.interstitialAd.InterstitialAdDidLoad = (delegate ()
	{
		this.isLoaded = true;
	});
		this.interstitialAd.InterstitialAdDidFailWithError = (delegate (string error)
	{
	});
		this.interstitialAd.InterstitialAdWillLogImpression = (delegate ()
	{
	});
		this.interstitialAd.InterstitialAdDidClick = (delegate ()
	{
	});
		this.interstitialAd.interstitialAdDidClose = (delegate ()
	{
		if (interstitialAd != null)
		{
			interstitialAd.Dispose();
		}
	});

		// Initiate the request to load the ad.
		this.interstitialAd.LoadAd();
	}

	/// <summary>
	/// When loaded, shows the ad, clears the flag and starts the next load; when not loaded,
	/// disposes the pending instance and requests a new one so a later call can succeed.
	/// </summary>
	public void ShowFacebookInterstitial()
	{
		if (this.isLoaded)
		{
			this.interstitialAd.Show();
			this.isLoaded = false;
			LoadFacebookInterstitial();

		}
		else
		{
			if (this.interstitialAd != null)
				this.interstitialAd.Dispose();
			LoadFacebookInterstitial();
		}

	}

	/// <summary>
	/// Disposes any previous banner first, so only one Facebook AdView exists at a time.
	/// </summary>
	public void LoadFacebookBanner()
	{
		if (this.adView)
			this.adView.Dispose();

		this.adView = new AdView(FacebookBannerId, AudienceNetwork.AdSize.BANNER_HEIGHT_50);
		this.adView.Register(this.gameObject);
		this.currentAdViewPosition = AudienceNetwork.AdPosition.TOP;

		// Set delegates to get notified on changes or when the user interacts with the ad.
		this.adView.AdViewDidLoad = (delegate ()
	   {
		   // Shows the banner at an offset of the screen height minus the 50-unit banner height,
		   // and only once it has loaded.
		   this.adView.Show(AdUtility.height() - 50);
	   });
		this.adView.AdViewDidFailWithError = (delegate (string error)
	   {
	   });
		this.adView.AdViewWillLogImpression = (delegate ()
	   {
	   });
		this.adView.AdViewDidClick = (delegate ()
	  {
	  });

		// Initiate a request to load an ad.
		this.adView.LoadAd();
	}

	public void HideFacebookBanner()
	{
		if (this.adView)
			this.adView.Dispose();
	}

	/// <summary>
	/// Destroys the previous AdMob interstitial before replacing the static field, so only one
	/// instance is held.
	/// </summary>
	private void RequestInterstitial()
	{
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
		interstitial = new GoogleMobileAds.Api.InterstitialAd(AdmobInterstitialId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);

	}
	public static void ShowInterstitial()
	{
		// GetInt returns 0 when "RemoveAD" is unset, so ads show until that pref is set to a
		// nonzero value.
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (interstitial.IsLoaded())
			{
				interstitial.Show();
				shown = true;
			}
			else
			{
				Debug.Log("Ad is not ready to show yet.");

			}
		}
	}




	/// <summary>
	/// Each banner method destroys the view held in its static slot before creating a new one, so
	/// repeated calls never stack banners in the same slot.
	/// </summary>
	public void ShowAdmobSmallBannerAtTopLeft()
	{
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (Top_LeftbannerView != null)
			{
				Top_LeftbannerView.Destroy();
			}

			Top_LeftbannerView = new BannerView(AdmobBannerIdTop, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.TopLeft);
			AdRequest bannerRequest = new AdRequest.Builder().Build();
			Top_LeftbannerView.LoadAd(bannerRequest);
		}

	}

	public void ShowAdmobSmallBannerAtTopRight()
	{
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (Top_RightbannerView != null)
			{
				Top_RightbannerView.Destroy();
			}

			Top_RightbannerView = new BannerView(AdmobBannerIdBottom, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.TopRight);
			AdRequest bannerRequest = new AdRequest.Builder().Build();
			Top_RightbannerView.LoadAd(bannerRequest);
		}

	}

	public void ShowAdmobLargeBannerAtBottomLeft()
	{
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (Bottom_LeftLargebannerView != null)
			{
				Bottom_LeftLargebannerView.Destroy();
			}
			Bottom_LeftLargebannerView = new BannerView(AdmobBannerIdLeft, GoogleMobileAds.Api.AdSize.MediumRectangle, GoogleMobileAds.Api.AdPosition.BottomLeft);
			AdRequest bannerRequest = new AdRequest.Builder().Build();
			Bottom_LeftLargebannerView.LoadAd(bannerRequest);
		}

	}

	public void ShowAdmobLargeBannerAtBottomRight()
	{
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (Bottom_RightLargebannerView != null)
			{
				Bottom_RightLargebannerView.Destroy();
			}
			Bottom_RightLargebannerView = new BannerView(AdmobBannerIdRight, GoogleMobileAds.Api.AdSize.MediumRectangle, GoogleMobileAds.Api.AdPosition.BottomRight);
			AdRequest bannerRequest = new AdRequest.Builder().Build();
			Bottom_RightLargebannerView.LoadAd(bannerRequest);
		}

	}

	/// <summary>
	/// Reuses the large bottom-left slot with the standard banner size, so it replaces a medium
	/// rectangle shown there, and the reverse.
	/// </summary>
	public void ShowAdmobLargeBannerAtBottomLeft_AS_Small()
	{
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (Bottom_LeftLargebannerView != null)
			{
				Bottom_LeftLargebannerView.Destroy();
			}
			Bottom_LeftLargebannerView = new BannerView(AdmobBannerIdLeft, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.BottomLeft);
			AdRequest bannerRequest = new AdRequest.Builder().Build();
			Bottom_LeftLargebannerView.LoadAd(bannerRequest);
		}

	}

	public void ShowAdmobLargeBannerAtBottomRight_AS_Small()
	{
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (Bottom_RightLargebannerView != null)
			{
				Bottom_RightLargebannerView.Destroy();
			}
			Bottom_RightLargebannerView = new BannerView(AdmobBannerIdRight, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.BottomRight);
			AdRequest bannerRequest = new AdRequest.Builder().Build();
			Bottom_RightLargebannerView.LoadAd(bannerRequest);
		}

	}

	public void ShowSmartbanner()
	{
		if (PlayerPrefs.GetInt("RemoveAD") == 0)
		{
			if (Smartbannerview != null)
			{
				Smartbannerview.Destroy();
			}

			Smartbannerview = new BannerView(AdmobSmartBannerId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
			AdRequest bannerRequest = new AdRequest.Builder().Build();
			Smartbannerview.LoadAd(bannerRequest);
		}

	}


	/// <summary>
	/// These hide methods do nothing while the matching Show method has not made a banner.
	/// </summary>
	public void HideAdmobSmallBannerAtTopLeft()
	{
		// Top banners are only hidden and kept, while the bottom and smart banners are destroyed;
		// the Show methods recreate the view either way.
		Top_LeftbannerView?.Hide();
	}

	public void HideAdmobSmallBannerAtTopRight()
	{
		Top_RightbannerView?.Hide();
	}

	public void HideAdmobLargeBannerAtBottomLeft()
	{
		Bottom_LeftLargebannerView?.Destroy();
	}

	public void HideAdmobLargeBannerAtBottmRight()
	{
		Bottom_RightLargebannerView?.Destroy();
	}
	public void HideAdmobSmartBanner()
	{
		Smartbannerview?.Destroy();
	}

	/// <summary>
	/// Prefers a ready Unity Ads video and falls back to a loaded AdMob interstitial; nothing is
	/// shown when neither is ready.
	/// </summary>
	public void ShowExitFailCompletePauseAd()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{

			if (interstitial.IsLoaded())
			{
				interstitial.Show();
				shown = true;
			}
		}

	}

	void ShowGameLoading()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			shown = true;
		}

	}
	public void ShowInterstial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			shown = true;
		}

	}
	public void Admobbackpress()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			shown = true;
		}

	}
	/// <summary>
	/// Plays the Vungle default placement if available, otherwise the interstitial placement; when
	/// neither is available it shows the AdMob interstitial and still asks Vungle to play the
	/// interstitial placement.
	/// </summary>
	public void BackPress()
	{
		if (Vungle.isAdvertAvailable(placementIdList[0]))
		{
			Vungle.playAd(placementIdList[0]);
			Vungle.loadAd(placementIdList[1]);
			Vungle.loadAd(placementIdList[2]);
		}
		else if (Vungle.isAdvertAvailable(placementIdList[1]))
		{
			Vungle.playAd(placementIdList[1]);
			Vungle.loadAd(placementIdList[2]);
		}
		else
		{
			interstitial.Show();
			shown = true;
			Vungle.playAd(placementIdList[1]);
			Vungle.loadAd(placementIdList[2]);

		}
	}

	/// <summary>
	/// Tries Unity Ads, then the Vungle default placement, then the Vungle interstitial placement,
	/// then a loaded AdMob interstitial, each only if the previous one is not ready.
	/// </summary>
	public void ShowLevelPauseCompleteQuitAds()
	{

		if (Advertisement.IsReady())
		{
			Advertisement.Show();

		}
		else if (!Advertisement.IsReady())
		{
			if (Vungle.isAdvertAvailable(placementIdList[0]))
			{
				Vungle.playAd(placementIdList[0]);
				Vungle.loadAd(placementIdList[1]);
				Vungle.loadAd(placementIdList[2]);
			}
			else if (Vungle.isAdvertAvailable(placementIdList[1]))
			{
				Vungle.playAd(placementIdList[1]);
				Vungle.loadAd(placementIdList[1]);
				Vungle.loadAd(placementIdList[2]);
			}
			else if (interstitial.IsLoaded())
			{
				interstitial.Show();
				shown = true;
			}
		}
	}

	public void ShowUnityRewardedVideo()
	{
		if (Advertisement.IsReady())
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(zoneId, options);
		}

	}



	/// <summary>
	/// Only a finished video pays out: a TotalScore of 250 becomes 350 and FreeCoins.show is
	/// cleared, while skipped or failed results only log.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				FreeCoins.show = false;
				PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 100);
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}

	void initializeEventHandlers()
	{
		Vungle.onAdStartedEvent += (placementID) =>
		{
			DebugLog("Ad " + placementID + " is starting!  Pause your game  animation or sound here.");
				

		};

		Vungle.onAdFinishedEvent += (placementID, args) =>
		{
			DebugLog("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
			// The rewarded placement's reward is granted only once its video was watched to the end.
			if (placementID == placementIdList[2] && args.IsCompletedView)
			{
				int coin = PlayerPrefs.GetInt("TotalScore", 0);
				PlayerPrefs.SetInt("TotalScore", coin + 100);
			}

		};

		// The indexer assignment adds an entry for any placement id not already in the dictionary.
		Vungle.adPlayableEvent += (placementID, adPlayable) => {
			DebugLog("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);
			placements[placementID] = adPlayable;

		};

		Vungle.onLogEvent += (log) => {
			DebugLog("Log: " + log);
		};

		// The adInited flag records that the Vungle SDK has finished starting up.
		Vungle.onInitializeEvent += () => {
			adInited = true;
			DebugLog("SDK initialized");

		};
	}
	void DebugLog(string message)
	{
		// DateTime.Today carries only the date, so every line shows midnight as its time.
		Debug.Log ("VungleUnitySample " + DateTime.Today + ": " + message);
	}

	/// <summary>
	/// Disposes the Facebook interstitial and banner still held in their fields; the static AdMob
	/// views are left as they are.
	/// </summary>
	void OnDestroy()
	{
		// Dispose of ad when the object is destroyed.
		if (this.interstitialAd != null)
			this.interstitialAd.Dispose();

		if (this.adView)
			this.adView.Dispose();
	}
}
