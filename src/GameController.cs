/*
 * Drives a scene's store, ad and Google Play features. Awake subscribes the store handlers, and
 * Start subscribes the profile and MoPub handlers, keeping each MoPub lambda in a field so
 * OnDestroy can detach it. The MoPub rewarded-video events set and clear hasRewardVideo.
 * ShowRewardVideo uses that flag as a fallback when Unity Ads is not ready, and EndGame uses it to
 * decide whether the reward button is shown. A completed video from either network ends in
 * GiveVideoReward, and the balance event that follows adds the same amount to the PlayMaker Moolah
 * variable and saves it in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Soomla.Store;
using Soomla.Profile;
using HutongGames.PlayMaker;
using GooglePlayGames;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
	public Text CoinText;
	public GameObject RewardVideoButton;
	public GameObject actorParentGo;
	public GameObject googlePlayPopUp;

	public Character[] characters = new Character[10];

	/// <summary>
	/// Set while a Social.localUser sign-in is in progress, so repeated taps on the achievements,
	/// leaderboard or pop-up buttons don't start a second sign-in.
	/// </summary>
	bool mAuthenticating = false;

	Character activeCharacter;

	/// <summary>
	/// The MoPub handlers added in Start, kept so that OnDestroy can remove them.
	/// </summary>
	Action<float> onAdLoaded;
	Action onAdFailed, onAdClicked, onAdExpanded, onAdCollapsed;
	Action<string> onRewardedVideoLoaded, onRewardedVideoFailed, onRewardedVideoExpired, onRewardedVideoFailedToPlay;
	Action<MoPubManager.RewardedVideoData> onRewardedVideoReceivedReward;

	void Awake()
	{
		StoreEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
		StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnBillingSupported += OnBillingSupported;
		StoreEvents.OnBillingNotSupported += OnBillingNotSupported;
	}

	void Start ()
	{
		InitializeMoPub();
		InitializeUnityAd();
		TryShowGooglePlayPopUp();

		ProfileEvents.OnLoginFinished += OnLoginFinished;
		ProfileEvents.OnLoginFailed += OnLoginFailed;
		
		// Each lambda is stored in its field in the same expression that subscribes it, so
		// OnDestroy can remove that exact delegate instance.
		MoPubManager.onAdLoadedEvent += onAdLoaded = (adHeight) => 
		{
			Debug.Log("MoPub.onAdLoadedEvent adHeight=" + adHeight); 
		};

		MoPubManager.onAdFailedEvent += onAdFailed = () => 
		{
			Debug.Log("onAdFailedEvent");
		};

		MoPubManager.onAdClickedEvent += onAdClicked = () => 
		{
			Debug.Log("onAdClickedEvent");
		};

		MoPubManager.onAdExpandedEvent += onAdExpanded = () => 
		{
			Debug.Log("onAdExpandedEvent");
		};

		MoPubManager.onAdCollapsedEvent += onAdCollapsed = () => 
		{
			Debug.Log("onAdCollapsedEvent");
		};

		MoPubManager.onRewardedVideoLoadedEvent += onRewardedVideoLoaded = (a) => 
		{
			Debug.Log("onRewardedVideoLoadedEvent");
			// A loaded MoPub video makes ShowRewardVideo able to fall back to MoPub and lets
			// EndGame show the reward button.
			hasRewardVideo = true;
		};
		
		MoPubManager.onRewardedVideoFailedEvent += onRewardedVideoFailed = (a) => 
		{
			Debug.Log("onRewardedVideoFailedEvent");
			hasRewardVideo = false;
		};
		
		MoPubManager.onRewardedVideoExpiredEvent += onRewardedVideoExpired = (a) => 
		{
			Debug.Log("onRewardedVideoFailedEvent");
			hasRewardVideo = false;
		};

		MoPubManager.onRewardedVideoFailedToPlayEvent += onRewardedVideoFailedToPlay = (adUnitId) => 
		{
			Debug.Log("onRewardedVideoFailedToPlayEvent");
			hasRewardVideo = false;
		};
		
		// The watched video is used up, so the flag is cleared; another one has to be requested,
		// as StartGame does, before MoPub can be used again.
		MoPubManager.onRewardedVideoReceivedRewardEvent += onRewardedVideoReceivedReward = (MoPubManager.RewardedVideoData data) => {
			GiveVideoReward();
			hasRewardVideo = false;
		};
	}

	// The events are static, so a menu loaded again must not find this one's handlers still there.
	void OnDestroy()
	{
		StoreEvents.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
		StoreEvents.OnMarketPurchaseStarted -= OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase -= OnMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
		StoreEvents.OnItemPurchaseStarted -= OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased -= OnItemPurchased;
		StoreEvents.OnBillingSupported -= OnBillingSupported;
		StoreEvents.OnBillingNotSupported -= OnBillingNotSupported;

		ProfileEvents.OnLoginFinished -= OnLoginFinished;
		ProfileEvents.OnLoginFailed -= OnLoginFailed;

		MoPubManager.onAdLoadedEvent -= onAdLoaded;
		MoPubManager.onAdFailedEvent -= onAdFailed;
		MoPubManager.onAdClickedEvent -= onAdClicked;
		MoPubManager.onAdExpandedEvent -= onAdExpanded;
		MoPubManager.onAdCollapsedEvent -= onAdCollapsed;
		MoPubManager.onRewardedVideoLoadedEvent -= onRewardedVideoLoaded;
		MoPubManager.onRewardedVideoFailedEvent -= onRewardedVideoFailed;
		MoPubManager.onRewardedVideoExpiredEvent -= onRewardedVideoExpired;
		MoPubManager.onRewardedVideoFailedToPlayEvent -= onRewardedVideoFailedToPlay;
		MoPubManager.onRewardedVideoReceivedRewardEvent -= onRewardedVideoReceivedReward;
	}

	public void DidTapQuavoniaButton()
	{
		Utils.RedirectToURL("http://publisher.example");
	}

	public  void StartGame()
	{
		// Asks MoPub to preload a rewarded video; hasRewardVideo becomes true only when the loaded
		// event arrives later.
		MoPub.requestRewardedVideo(Constants.AdRewardVideoUnitId, null);
	}

	private void Authenticate()
	{
		if(mAuthenticating)
			return;
		
		mAuthenticating = true;
		Social.localUser.Authenticate((bool success) => 
		                              {
			Debug.Log("Authenticate: " + success);
			// The callback may run later or at once; the flag is set before the call and cleared in
			// the callback.
			mAuthenticating = false;
		});
	}

	public void ShowAchievements()
	{
		// When the player is not signed in, the tap only starts a sign-in and shows nothing; the
		// player has to tap again after it succeeds.
		if (PlayGamesPlatform.Instance.IsAuthenticated())
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			Authenticate();
		}
	}

	/// <summary>
	/// Same pattern as ShowAchievements: the UI opens only for a signed-in player.
	/// </summary>
	public void ShowLeaderboard()
	{
		if (PlayGamesPlatform.Instance.IsAuthenticated())
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			Authenticate();
		}
	}

	private void GiveVideoReward()
	{
		Debug.Log("Ad Finished. Rewarding player...");
		// Adds 10 coins to the Soomla balance; the resulting OnCurrencyBalanceChanged call mirrors
		// the amount into the PlayMaker Moolah variable.
		StoreInventory.GiveItem(ToysIncStoreAssets.COIN_CURRENCY_ID, 10);
	}

	public void ShowRewardVideo()
	{
		// Unity Ads is tried first. MoPub is used only when Unity Ads is not ready and a MoPub
		// video has loaded; when neither holds, the tap does nothing.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			// Unity Ads reports the outcome through HandleShowResult, which pays out only for a
			// Finished view.
			ShowOptions options = new ShowOptions {resultCallback = HandleShowResult};
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			if(hasRewardVideo)
				MoPub.showRewardedVideo(Constants.AdRewardVideoUnitId);
		}
	}
	
	private void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		// Only a fully watched ad gives coins; Skipped and Failed just log.
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			GiveVideoReward();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Accepting hides the pop-up and starts a sign-in; declining only hides it. The saved new-user
	/// flag keeps TryShowGooglePlayPopUp from showing it again.
	/// </summary>
	public void DidLoginAcceptToGooglePlayPopUp()
	{
		googlePlayPopUp.SetActive(false);

		Authenticate();
	}

	public void DidLoginDeclineToGooglePlayPopUp()
	{
		googlePlayPopUp.SetActive(false);
	}

	void ShowCharacter(string name)
	{
		// Replaces the first Character found under actorParentGo with a new instance of the prefab
		// at Resources/Characters/ plus name, placed at a fixed local offset. Destroy takes effect
		// at the end of the frame, so the old and new objects exist together until then.
		Character ch = actorParentGo.GetComponentInChildren<Character>();
		Destroy(ch.gameObject);

		GameObject g = Instantiate(Resources.Load("Characters/" + name, typeof(GameObject))) as GameObject;
		g.transform.parent = actorParentGo.transform;
		g.transform.localPosition = new Vector3(-0.038f, 0f, 0f);
	}

	bool hasRewardVideo = false;

	void TryShowGooglePlayPopUp()
	{
		// GetInt returns 0 for a key never saved, so 0 means first launch. The flag is written as
		// 1 at once, so later launches take the old-user branch and the pop-up does not appear
		// again.
		int is_new = PlayerPrefs.GetInt(Constants.IS_NEW_USER);
		if(is_new == 0)
		{
			PlayerPrefs.SetInt(Constants.IS_NEW_USER, 1);
			Debug.Log("=====NEW USER====");

			googlePlayPopUp.SetActive(true);
		}
		else
		{
			Debug.Log("=====OLD USER====");
		}
	}

	public void EndGame()
	{
		// Called when a game ends to refresh the reward button; hasRewardVideo comes from the
		// MoPub handlers set up in Start.
		if(Advertisement.IsReady() || hasRewardVideo)
		{
			RewardVideoButton.SetActive(true);
		}
		else
		{
			RewardVideoButton.SetActive(false);
		}
	}

	public void OnLoginFinished(UserProfile userProfileJson, bool autoLogin, string payload)
	{
		Debug.Log("onLoginFinished: " + userProfileJson.toJSONObject().ToString());
	}

	public void OnLoginFailed(Provider provider, string message, bool autoLogin, string payload)
	{
		Debug.Log(
			"OnLoginFailed provider=" + provider + " message=" + 
			message + " autoLogin=" + autoLogin + " payload=" + payload);
	}

	public void OnCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
	{
		Debug.Log("onCurrencyBalanceChanged|| VirtualCurrency: " + virtualCurrency + " balance: " + balance + " amountAdded: " + amountAdded);
		Debug.Log("PlAYER PREFS FSM MOOLAH AMOUNT: " + PlayerPrefs.GetInt("Moolah"));

		// The global is looked up by its full name on each call; if it is not found, the balance
		// change is only logged.
		FsmInt moolaVar = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Game / Points / Moolah");

		if(moolaVar != null)
		{
			Debug.Log("PREV FSM MOOLAH AMOUNT: " + moolaVar.Value);

			// Adds the change amountAdded rather than copying balance. Example: an FSM Moolah of
			// 40 and a 10-coin video reward give 50, which is also saved under the PlayerPrefs key
			// Moolah.
			moolaVar.Value = moolaVar.Value + amountAdded;
			PlayerPrefs.SetInt("Moolah", moolaVar.Value);

			Debug.Log("FSM MOOLAH AMOUNT: " + moolaVar.Value);
			Debug.Log("PLAYER PREFS MOOLAH AMOUNT: " + PlayerPrefs.GetInt("Moolah"));
		}
	}

	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi)
	{
		Debug.Log("onMarketPurchaseStarted");
	}

	public void OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
		Debug.Log("onMarketPurchase");
	}

	public void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		Debug.Log("onMarketPurchaseCancelled");
	}

	public void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
	{
		Debug.Log("onItemPurchaseStarted");
	}

	public void OnItemPurchased(PurchasableVirtualItem pvi, string payload)
	{
		Debug.Log("onItemPurchased PurchasableVirtualItem: " + pvi.Name + " payload: " + payload);
	}

	public void OnBillingSupported()
	{
		Debug.Log("onBillingSupported");
	}

	public void OnBillingNotSupported()
	{
		Debug.Log("onBillingNotSupported");
	}

	public void UnlockAchievement(int score)
	{
		string achievementId = string.Empty;

		// Only the exact scores 50, 100, 500, 1000, 5000 and 10000 select an achievement. Any
		// other score leaves the id empty and nothing is reported; for example, 499 reports
		// nothing and 500 reports its id.
		switch (score)
		{
		case 50:
			achievementId = "YOUR_ACHIEVEMENT_ID_50";
			break;
		case 100:
			achievementId = "YOUR_ACHIEVEMENT_ID_100";
			break;
		case 500:
			achievementId = "YOUR_ACHIEVEMENT_ID_500";
			break;
		case 1000:
			achievementId = "YOUR_ACHIEVEMENT_ID_1000";
			break;
		case 5000:
			achievementId = "YOUR_ACHIEVEMENT_ID_5000";
			break;
		case 10000:
			achievementId = "YOUR_ACHIEVEMENT_ID_10000";
			break;
		}

		if (achievementId.Length > 0)
		{
			// Progress of 100 marks the achievement as fully completed in the Social API; the
			// result is only logged.
			Social.ReportProgress(achievementId, 100.0f, (bool success) => {
				if (success) {
					Debug.Log ("UnlockAchievement SUCCESS");
				} else {
					Debug.Log ("UnlockAchievement UNSUCCESSFUL");
				}
			});
		}
	}

	private void PostScoreToLeaderboard(int score, string leaderBoardID)
	{
		// Sends the score to the given leaderboard id through Social; the result is only logged.
		Social.ReportScore(score, leaderBoardID, (bool success) => {
			if (success) {
				Debug.Log ("PostScoreToLeaderboard SUCCESS");
			} else {
				Debug.Log ("UnlockAchievement UNSUCCESSFUL");
			}
		});
	}

	private void InitializeMoPub()
	{
		// Sets up the top-center banner and shows it at once, then initializes rewarded video, all
		// before StartGame can request a video.
		MoPub.reportApplicationOpen("YOUR_MOPUB_APP_ID");

		MoPub.createBanner(Constants.AdBannerUnitId, MoPubAdPosition.TopCenter);
		MoPub.showBanner(true);

		MoPub.initializeRewardedVideo();
	}

	private void InitializeUnityAd()
	{
		// The second argument turns on Unity Ads test mode.
		Advertisement.Initialize(Constants.UnityAdsId, true);
	}
}
