/*
 * Keeps one ad controller alive across scenes and sends interstitial, rewarded and exit ads to
 * AdColony, Unity Ads and Chartboost. Start picks the AdColony IDs for the configured market and
 * starts the cooldown that Update counts down. ShowAds and ShowAdsReward then try providers in an
 * order that rotates through three slots. Chartboost events feed back into that state: a displayed
 * interstitial restarts the cooldown, and repeated main-menu load failures move the rotation on.
 * Completed rewarded videos from every provider end in RewardUser.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class AdsManager : MonoBehaviour {
	public Market market;
	public string bundleVersion; 
	//GooglePlay
	public string adcolonyAppId_GP;
	public string adcolonyZone_GP;
	public string adcolonyZoneV4VC_GP;
	//Amazon
	public string adcolonyAppId_Amazon;
	public string adcolonyZone_Amazon;
	public string adcolonyZoneV4VC_Amazon;
	//Unity Ads
	public string unityadsGameId;
	public string unityadsZoneV4VC;

	public bool adsInMainMenu;
	public bool adsInGarage = false;
	public bool adsInPreview;
	public bool adsAtPause;
	public bool adsAtMissionEnd;
	public bool adsAtQuit;

	public float delayBetweenAds;

	public bool autoLoadNextScene = false;
	public string levelName;

	/// <summary>
	/// Rotation slot, 0 to 2, that sets the provider order for main-menu ads. ResetAdsTimer
	/// advances it, and so does every third main-menu load failure.
	/// </summary>
	private int curAdsId = 0;
	/// <summary>
	/// Rotation slot, 0 to 2, for rewarded videos. It advances on every ShowAdsReward call, whether
	/// or not a video starts.
	/// </summary>
	private int curAdsV4VCId = 0;
	private string adcolonyAppId;
	private string adcolonyZone;
	private string adcolonyZoneV4VC;
	/// <summary>
	/// Update sets this once the cooldown runs out. Every location except Quit and MoreGames
	/// requires it.
	/// </summary>
	private bool itsTimeToShowAds;
	private float timeToShowAdsDelay;
	private int fail = 0;

	public static AdsManager Instance {get; private set;}
	
	/// <summary>
	/// The first instance becomes the singleton and survives scene loads. Any later copy destroys
	/// its whole GameObject immediately.
	/// </summary>
	void Awake () {
		if ( Instance != null ) { DestroyImmediate(gameObject); return; }
		DontDestroyOnLoad(gameObject);
		Instance = this;
	}

	/// <summary>
	/// Handlers are added here and removed in OnDisable, so a disabled manager gets no Chartboost
	/// callbacks and re-enabling does not add them twice.
	/// </summary>
	void OnEnable() {
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}

	void OnDisable() {
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}

	void Start() {
		// AdColony rewarded results arrive through this callback, and only successful ones grant
		// the reward.
		AdColony.OnV4VCResult = OnV4VCResult;

		//Configure Unity Ads if need
		if (market == Market.GooglePlay && unityadsGameId != null && !unityadsGameId.Equals(string.Empty)) {
			Advertisement.Initialize(unityadsGameId, false);
		}

		//Select the App ID and Zone ID based on market
		switch (market) {
			case Market.GooglePlay:
				adcolonyAppId = adcolonyAppId_GP;
				adcolonyZone = adcolonyZone_GP;
				adcolonyZoneV4VC = adcolonyZoneV4VC_GP;
				break;
			case Market.Amazon:
				adcolonyAppId = adcolonyAppId_Amazon;
				adcolonyZone = adcolonyZone_Amazon;
				adcolonyZoneV4VC = adcolonyZoneV4VC_Amazon;
				break;
		}

		//Configure
		if (adcolonyAppId != null && !adcolonyAppId.Equals(string.Empty)) {
			AdColony.Configure(bundleVersion, adcolonyAppId, new string[] { adcolonyZone, adcolonyZoneV4VC });
		}

		//Initial delay
		timeToShowAdsDelay = delayBetweenAds;

		if (autoLoadNextScene) {
			Application.LoadLevel(levelName);
		}

		//Caching
		Chartboost.cacheMoreApps(CBLocation.Default); 
	}

	/// <summary>
	/// The cooldown counts down only while ads are blocked. With delayBetweenAds at 30, the flag
	/// flips about 30 seconds later and stays set until a shown ad resets it.
	/// </summary>
	void Update() {
		//Time to show ads
		if (!itsTimeToShowAds) {
			timeToShowAdsDelay -= Time.deltaTime;

			if (timeToShowAdsDelay < 0) {
				itsTimeToShowAds = true;
			}
		}
	}

	/// <summary>
	/// Main-menu requests rotate provider priority by curAdsId. Slot 0 tries AdColony, then Unity
	/// Ads, then Chartboost; slot 1 tries Unity Ads first, then AdColony, then Chartboost; slot 2
	/// uses only Chartboost. Chartboost resets the cooldown in didDisplayInterstitial rather than
	/// here.
	/// </summary>
	public void ShowAds(Location loc) {
		switch (loc) {
			case Location.MainMenu:
				if (adsInMainMenu && itsTimeToShowAds) {
					switch (curAdsId) {
						case 0:
							if (AdColony.IsVideoAvailable(adcolonyZone)) {
								AdColony.ShowVideoAd(adcolonyZone);
								ResetAdsTimer();
							}
							else if (market == Market.GooglePlay && Advertisement.IsReady()) {
								Advertisement.Show();
								ResetAdsTimer();
							}
							else  {
								Chartboost.showInterstitial(CBLocation.MainMenu);
							}
							break;
						case 1:
							if (market == Market.GooglePlay && Advertisement.IsReady()) {
								Advertisement.Show();
								ResetAdsTimer();
							}
							else if (AdColony.IsVideoAvailable(adcolonyZone)) {
								AdColony.ShowVideoAd(adcolonyZone);
								ResetAdsTimer();
							}
							else {
								Chartboost.showInterstitial(CBLocation.MainMenu);
							}
							break;
						case 2:
							Chartboost.showInterstitial(CBLocation.MainMenu);
							break;
					}
				}
				break;
			// These screens use only a Chartboost interstitial. Its display handler restarts the
			// cooldown without moving the main-menu rotation.
			case Location.Garage:
				if (adsInGarage && itsTimeToShowAds) {
					Chartboost.showInterstitial(CBLocation.Default);
				}
				break;
			case Location.Preview:
				if (adsInPreview && itsTimeToShowAds) {
					Chartboost.showInterstitial(CBLocation.Default);
				}
				break;
			case Location.Pause:
				if (adsAtPause && itsTimeToShowAds) {
					Chartboost.showInterstitial(CBLocation.Default);
				}
				break;
			case Location.MissionEnd:
				if (adsAtMissionEnd && itsTimeToShowAds) {
					Chartboost.showInterstitial(CBLocation.Default);
				}
				break;
			// Quit ignores the cooldown and always ends in ExitFromApp, which is invoked by name.
			// On GooglePlay with quit ads on, it first tries Unity Ads and then AdColony, and it
			// waits 2.5 seconds instead of 1.2.
			case Location.Quit:
				if (adsAtQuit) {
					if (market == Market.GooglePlay)
					{
						if (Advertisement.IsReady()) {
							Advertisement.Show();
						}
						else if (AdColony.IsVideoAvailable(adcolonyZone)) {
							AdColony.ShowVideoAd(adcolonyZone);
						}
						Invoke("ExitFromApp", 2.5f);
					}
					else {
						Invoke("ExitFromApp", 1.2f);
					}
				}
				else {
					Invoke("ExitFromApp", 1.2f);
				}
				break;
			case Location.MoreGames:
				Chartboost.showMoreApps(CBLocation.Default); 
				break;
		}
	}

	/// <summary>
	/// Returns true when a rewarded video was started. Slot 0 prefers AdColony, slot 1 prefers
	/// Unity Ads and slot 2 prefers Chartboost, and three calls in a row use slots 0, 1 and 2 and
	/// then wrap to 0. When another provider is used, or nothing is ready, a Chartboost rewarded
	/// video is cached for later. The reward itself arrives later through the provider's callback.
	/// </summary>
	public bool ShowAdsReward() {
		bool result = false;

		switch (curAdsV4VCId) {
			case 0:
				if (AdColony.IsV4VCAvailable(adcolonyZoneV4VC)) {
					result = true;
					AdColony.OfferV4VC(true, adcolonyZoneV4VC);
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
				}
				else if (market == Market.GooglePlay && UnityAdsHelper.IsReady(unityadsZoneV4VC)) {
					result = true;
					UnityAdsHelper.ShowAd(unityadsZoneV4VC, RewardUser);
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
				}
				else if (Chartboost.hasRewardedVideo(CBLocation.Default)) {
					result = true;
					Chartboost.showRewardedVideo(CBLocation.Default);
				}
				else {
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
					result = false;
				}
				break;
			case 1:
				if (market == Market.GooglePlay && UnityAdsHelper.IsReady(unityadsZoneV4VC)) {
					result = true;
					UnityAdsHelper.ShowAd(unityadsZoneV4VC, RewardUser);
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
				} 
				else if (AdColony.IsV4VCAvailable(adcolonyZoneV4VC)) {
					result = true;
					AdColony.OfferV4VC(true, adcolonyZoneV4VC);
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
				}
				else if (Chartboost.hasRewardedVideo(CBLocation.Default)) {
					result = true;
					Chartboost.showRewardedVideo(CBLocation.Default);
				}
				else {
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
					result = false;
				}
				break;
			case 2:
				if (Chartboost.hasRewardedVideo(CBLocation.Default)) {
					result = true;
					Chartboost.showRewardedVideo(CBLocation.Default);
				}
				else if (market == Market.GooglePlay && UnityAdsHelper.IsReady(unityadsZoneV4VC)) {
					result = true;
					UnityAdsHelper.ShowAd(unityadsZoneV4VC, RewardUser);
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
				}
				else if (AdColony.IsV4VCAvailable(adcolonyZoneV4VC)) {
					result = true;
					AdColony.OfferV4VC(true, adcolonyZoneV4VC);
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
				}
				else {
					if (!Chartboost.hasRewardedVideo(CBLocation.Default)) {
						Chartboost.cacheRewardedVideo(CBLocation.Default);
					}
					result = false;
				}
				break;
		}

		curAdsV4VCId++;
		if (curAdsV4VCId == 3) {
			curAdsV4VCId = 0;
		}

		return result;
	}

    /// <summary>
    /// Every provider's completion path ends here. It relies on the object tagged MAIN carrying a
    /// GarageController.
    /// </summary>
    private void RewardUser()
    {
        GameObject.FindGameObjectWithTag("MAIN").GetComponent<GarageController>().FreeCoinsReward();
    }

	private void OnV4VCResult(bool success, string name, int amount) {
		if (success)
		{
			RewardUser();
		}
	}

	private void didCloseInterstitial(CBLocation location) {
		WaitAds(false);
	}

	/// <summary>
	/// Tells the preview scene to wait, then restarts the cooldown. Only main-menu displays also
	/// advance curAdsId and clear the failure count, through ResetAdsTimer.
	/// </summary>
	private void didDisplayInterstitial(CBLocation location) {
		WaitAds(true);
		
		if (location == CBLocation.MainMenu) {
			ResetAdsTimer();
		}
		else {
			itsTimeToShowAds = false;
			timeToShowAdsDelay = delayBetweenAds;
		}
	}

	private void didClickInterstitial(CBLocation location) {
		WaitAds(false);
	}

    private void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        RewardUser();
    }
	
	/// <summary>
	/// Only main-menu failures count, and every third one moves the rotation on. For example, a
	/// third failure with curAdsId at 2 wraps it to 0.
	/// </summary>
	private void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		if (location == CBLocation.MainMenu) {
			fail++;
			if (fail == 3) {
				fail = 0;
				curAdsId++;
				if (curAdsId == 3) {
					curAdsId = 0;
				}
			}
		}
	}

	/// <summary>
	/// Forwards the wait state only when an object named PreviewSceneController exists in the
	/// current scene, and does nothing elsewhere.
	/// </summary>
	void WaitAds(bool wait) {
		GameObject scene = null;
		try {
			scene = GameObject.Find("PreviewSceneController");
		} catch { }
		if(scene) {
			scene.GetComponent<LevelLoader>().WaitAds(wait);
		}
	}

	void ExitFromApp() {
		Application.Quit();
	}

	/// <summary>
	/// Called after an ad starts. It advances the main-menu rotation, wrapping at 3, blocks ads,
	/// restarts the full cooldown and clears the failure count.
	/// </summary>
	void ResetAdsTimer() {
		curAdsId++;
		if (curAdsId == 3) {
			curAdsId = 0;
		}

		itsTimeToShowAds = false;
		timeToShowAdsDelay = delayBetweenAds;
		fail = 0;
	}
}
