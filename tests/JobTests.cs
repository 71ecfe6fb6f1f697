using GooglePlayGames;
using HutongGames.PlayMaker;
using Soomla.Profile;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>One short test a job of shared/JOBS.md, numbered as there.</summary>
public class JobTests : GameTest
{
	const string Coin = ToysIncStoreAssets.COIN_CURRENCY_ID;

	[Fact]
	public void J01_StartUp()
	{
		Assert.Contains("OnAuthenticateCompleted success=False", Log);
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Contains("[Unity] level loaded: Logo", Log);
		foreach(string service in new[] { "Highway", "Insights", "Sync", "Gifting" })
			Assert.Contains("[Grow] " + service + " started", Log);
		// Start runs only when the root survives the level load.
		Assert.Contains("[Soomla Store] started: 1 currencies, 4 packs, 10 goods, 0 categories", Log);
		Assert.Contains("OnSoomlaProfileInitialized", Log);
	}

	[Fact]
	public void J02_MenuAds()
	{
		// The banner's loaded event is queued for the frame after showBanner, so one more frame
		// must pass before adHeight=50 can be logged.
		Frames(1);
		Assert.Contains("[MoPub] app open reported", Log);
		Assert.Contains("[MoPub] banner created: YOUR_PHONE_BANNER_AD_UNIT_ID at TopCenter", Log);
		Assert.Contains("MoPub.onAdLoadedEvent adHeight=50", Log);
		Assert.Contains("[MoPub] rewarded video initialised", Log);
		Assert.True(Advertisement.IsReady());
	}

	[Fact]
	public void J03_NewUserPromptOnFirstStartOnly()
	{
		Assert.True(scene.game.googlePlayPopUp.activeSelf);
		// PlayerPrefs survive ResetStandIns, so this second start finds the first one's data and
		// is expected to treat the player as an old user; the popup was created hidden.
		ResetStandIns();
		scene = Scene.Load();
		Assert.Contains("=====OLD USER====", Log);
		Assert.False(scene.game.googlePlayPopUp.activeSelf);
	}

	[Fact]
	public void J04_PreloadRewardVideo()
	{
		// With no video ready, the test expects StartGame to load one, so EndGame can still show
		// the button; J05 skips StartGame and expects the button hidden.
		Advertisement.ready = false;
		scene.game.StartGame();
		scene.game.EndGame();
		Assert.True(scene.game.RewardVideoButton.activeSelf);
	}

	[Fact]
	public void J05_EndGameHidesButtonWithoutVideo()
	{
		Advertisement.ready = false;
		scene.game.EndGame();
		Assert.False(scene.game.RewardVideoButton.activeSelf);
	}

	[Fact]
	public void J06_RewardVideoPays10()
	{
		scene.game.ShowRewardVideo();
		Assert.Equal(10, Balance(Coin));
		ReloadMenu();
		Advertisement.ready = false;
		scene.game.StartGame();
		scene.game.ShowRewardVideo();
		Assert.Equal(20, Balance(Coin));
	}

	[Fact]
	public void J07_CoinChangesMirrored()
	{
		StoreInventory.GiveItem(Coin, 1250);
		// 1250 given less the 50 left means Billy costs 1200; the reload then checks that the new
		// menu still copies a 10-coin gift, 50 + 10 = 60.
		scene.shop.unlockBilly();
		Assert.Equal(50, FsmVariables.GlobalVariables.GetFsmInt("Game / Points / Moolah").Value);
		Assert.Equal(50, PlayerPrefs.GetInt("Moolah"));
		ReloadMenu();
		StoreInventory.GiveItem(Coin, 10);
		Assert.Equal(60, PlayerPrefs.GetInt("Moolah"));
	}

	[Fact]
	public void J08_PlayGamesUiSignsInFirst()
	{
		// With PlayerCancels set, the interactive sign-in answers false; the next tap signs in
		// without showing the UI, only the third shows it, and "signed in" is logged once.
		PlayGamesPlatform.PlayerCancels = true;
		scene.game.ShowAchievements();
		Assert.Contains("Authenticate: False", Log);
		// A cancelled sign-in leaves the next tap free to start one.
		PlayGamesPlatform.PlayerCancels = false;
		scene.game.ShowAchievements();
		Assert.DoesNotContain("achievements shown", Log);
		scene.game.ShowAchievements();
		Assert.Contains("[Play Games] achievements shown", Log);
		scene.game.ShowLeaderboard();
		Assert.Contains("[Play Games] leaderboard shown", Log);
		Assert.Equal(1, Times("[Play Games] signed in"));
	}

	[Fact]
	public void J09_UnlockAchievement()
	{
		scene.game.ShowAchievements();
		scene.game.UnlockAchievement(50);
		scene.game.ShowAchievements();
		Assert.Contains("UnlockAchievement SUCCESS", Log);
		Assert.Contains("achievements shown: YOUR_ACHIEVEMENT_ID_50 100%", Log);
	}

	[Fact]
	public void J10_PublisherSite()
	{
		scene.game.DidTapQuavoniaButton();
		Assert.Contains("[Unity] URL opened: http://publisher.example", Log);
	}

	[Fact]
	public void J11_RateTheGame()
	{
		scene.shop.rateToysInc();
		Assert.Contains("[Soomla Profile] app rating page opened", Log);
	}

	[Fact]
	public void J12_LikePageOpensHalfASecondLater()
	{
		scene.shop.likeIXRORIOPage();
		scene.shop.likeQuavoniaPage();
		// At 1/30 s a frame, 14 frames are about 0.47 s, short of the half second, and 16 are
		// about 0.53 s; only one of the two like taps is expected to open the page.
		Frames(14);
		Assert.DoesNotContain("URL opened", Log);
		Frames(2);
		Assert.Contains("URL opened: https://social.example/studio-page", Log);
		Assert.Equal(1, Times("URL opened"));
	}

	[Fact]
	public void J13_TryAnotherGamePaysOnFirstTapOnly()
	{
		scene.shop.tryWhizKitty();
		scene.shop.tryWhizKitty();
		scene.shop.trySolitaire();
		scene.shop.trySolitaire();
		Assert.Equal(4, Times("URL opened"));
		// Two taps per game open four URLs but are expected to pay 45 coins in all, from the first
		// tap of each.
		Assert.Equal(45, Balance(Coin));
		Assert.False(scene.shop.tryWhizKittyMoolahGo.activeSelf);
		Assert.False(scene.shop.trySolitaireMoolahGo.activeSelf);
	}

	[Fact]
	public void J14_BuyCoinPackUnpaid()
	{
		// BillingPays is off after the reset, so the market purchase is cancelled: the loading
		// screen is shown, then expected hidden again, and no coins arrive.
		scene.shop.buy200coin();
		Assert.Contains("loadingScreen shown", Log);
		Assert.False(scene.shop.loadingScreen.activeSelf);
		Assert.Equal(0, Balance(Coin));
	}

	[Fact]
	public void J15_UnlockCharacters()
	{
		StoreInventory.GiveItem(Coin, 4500);
		scene.shop.unlockOctopus();
		scene.shop.unlockBilly();
		scene.shop.unlockBilly();
		// The two unlocks cost 4500 - 300 = 4200; with Billy at 1200 (see J07), Octopus costs
		// 3000. The second Billy tap is refused because the lifetime good is already owned, so
		// only two sounds play.
		Assert.Equal(300, Balance(Coin));
		Assert.Equal(1, Balance(ToysIncStoreAssets.OCTOPOPS_ITEM_ID));
		Assert.Equal(1, Balance(ToysIncStoreAssets.BILLY_ITEM_ID));
		Assert.Equal(2, Times("[Master Audio] sound played: Moolah"));
		Assert.False(scene.shop.loadingScreen.activeSelf);
	}

	[Fact]
	public void J16_ShareScoreWhenLoggedIn()
	{
		SoomlaProfile.Login(Provider.FACEBOOK);
		PlayerPrefs.SetInt("GameScore", 120);
		scene.share.PostFacebook();
		Assert.Contains("story posted to FACEBOOK: I scored 120 points", Log);
	}

	[Fact]
	public void J17_StoreAndProfileEventsLogged()
	{
		ReloadMenu();
		SoomlaStore.BillingPays = true;
		// With BillingPays on, the market purchase completes and gives the pack once, so each
		// purchase event fires in order.
		scene.shop.buy200coin();
		SoomlaProfile.Login(Provider.FACEBOOK);
		foreach(string line in new[] { "onItemPurchaseStarted", "onMarketPurchaseStarted", "onMarketPurchase",
			"onItemPurchased PurchasableVirtualItem: 200 Coins", "onLoginFinished: {\"provider\":\"facebook\"}",
			"Finished Loginging ====== YOW!!!: FACEBOOK", "Finished Loginging in with FBL: FACEBOOK" })
			Assert.Contains(line, Log);
		// The first menu's scripts went with it and answer no more.
		foreach(string line in new[] { "onItemPurchased", "Finished Loginging ======", "Finished Loginging in with FBL" })
			Assert.Equal(1, Times(line));
	}

	[Fact]
	public void J18_SpinObject()
	{
		float before = scene.actor.eulerAngles.y;
		EngineLoop.Frame(0.5f);
		EngineLoop.Frame(0.25f);
		// 0.5 s + 0.25 s = 0.75 s of frames should turn the actor 3.75 degrees, i.e. 5 degrees a
		// second, compared to three decimal places.
		Assert.Equal(before + 3.75f, scene.actor.eulerAngles.y, 3);
	}

	[Fact]
	public void J19_SingleTouch()
	{
		Assert.False(Input.multiTouchEnabled);
	}
}
