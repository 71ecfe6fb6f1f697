/*
 * Tests that drive the game, shop and share objects of a loaded scene through their public calls,
 * then check coin balances, player prefs and the captured log. Each test starts from the base
 * class's scene and helpers, and some set flags on the ad and billing types first to pick a
 * branch.
 */
using GooglePlayGames;
using Soomla.Profile;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests : GameTest
{
	const string Coin = ToysIncStoreAssets.COIN_CURRENCY_ID;

	[Fact]
	public void FrameRateCappedOnlyOnMobile()
	{
		ResetStandIns();
		int engineDefault = Application.targetFrameRate;
		// The cast gives a platform value outside the mobile cases, so loading the scene must
		// leave the frame rate the engine already had.
		Application.platform = (RuntimePlatform)99;
		Scene.Load();
		Assert.Equal(engineDefault, Application.targetFrameRate);
	}

	[Fact]
	public void PromptAcceptSignsInDeclineOnlyHides()
	{
		// Declining first shows that declining only hides the popup, so any sign-in seen
		// afterwards can come only from the accept call.
		scene.game.DidLoginDeclineToGooglePlayPopUp();
		Assert.False(scene.game.googlePlayPopUp.activeSelf);
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
		scene.game.DidLoginAcceptToGooglePlayPopUp();
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.IS_NEW_USER));
	}

	[Fact]
	public void UnityAdsPaysOnlyWhenFinished()
	{
		// Neither a skipped nor a failed result may pay, but only the failure writes the error
		// line to the log.
		Advertisement.nextResult = ShowResult.Skipped;
		scene.game.ShowRewardVideo();
		Advertisement.nextResult = ShowResult.Failed;
		scene.game.ShowRewardVideo();
		Assert.Equal(0, Balance(Coin));
		Assert.Contains("Error: The ad failed to be shown.", Log);
	}

	[Fact]
	public void MoPubUsedOnlyWithLoadedVideoAndPaysOncePerVideo()
	{
		// With Unity Ads not ready the MoPub path is used, and before StartGame it has no video
		// loaded, so nothing pays.
		Advertisement.ready = false;
		scene.game.ShowRewardVideo();
		Assert.Equal(0, Balance(Coin));
		scene.game.StartGame();
		scene.game.ShowRewardVideo();
		scene.game.ShowRewardVideo();
		// Two calls after one StartGame total 10 coins, so the second call on the same video pays
		// nothing.
		Assert.Equal(10, Balance(Coin));
		scene.game.EndGame();
		Assert.False(scene.game.RewardVideoButton.activeSelf);
	}

	[Fact]
	public void OnlyMilestoneScoresReportAndOnlySignedInSucceeds()
	{
		scene.game.UnlockAchievement(50);
		Assert.Equal(1, Times("UnlockAchievement UNSUCCESSFUL"));
		scene.game.ShowAchievements();
		// Scores next to milestones, such as 49, 51 and 10001, must not unlock anything.
		foreach(int score in new[] { 0, 49, 51, 99, 10001 })
			scene.game.UnlockAchievement(score);
		foreach(int score in new[] { 50, 100, 500, 1000, 5000, 10000 })
			scene.game.UnlockAchievement(score);
		scene.game.ShowAchievements();
		Assert.Contains("achievements shown: YOUR_ACHIEVEMENT_ID_50 100%, YOUR_ACHIEVEMENT_ID_100 100%, YOUR_ACHIEVEMENT_ID_500 100%, "
			+ "YOUR_ACHIEVEMENT_ID_1000 100%, YOUR_ACHIEVEMENT_ID_5000 100%, YOUR_ACHIEVEMENT_ID_10000 100%" + System.Environment.NewLine, Log);
		Assert.Equal(6, Times("UnlockAchievement SUCCESS"));
	}

	[Fact]
	public void LikeTakesTapsAgainOnceThePageOpened()
	{
		scene.shop.likeIXRORIOPage();
		// Sixteen frames let the first page open, which re-enables taps so the second like gets
		// through.
		Frames(16);
		scene.shop.likeQuavoniaPage();
		Frames(16);
		Assert.Contains("URL opened: https://social.example/publisher-page", Log);
	}

	[Fact]
	public void UnlockWithTooFewCoinsBuysNothing()
	{
		// A balance below the Billy price must block the purchase before it starts and leave every
		// balance as it was.
		StoreInventory.GiveItem(Coin, 1199);
		scene.shop.unlockBilly();
		Assert.Contains("Need to Buy coins to Buy Octopus", Log);
		Assert.DoesNotContain("onItemPurchaseStarted", Log);
		Assert.Equal(1199, Balance(Coin));
		Assert.Equal(0, Balance(ToysIncStoreAssets.BILLY_ITEM_ID));
	}

	[Fact]
	public void PaidCoinPacksGiveTheirAmount()
	{
		// The packs add up as 200 + 500 + 1000 + 2000 = 3700, and that total must also be written
		// to the "Moolah" pref.
		SoomlaStore.BillingPays = true;
		scene.shop.buy200coin();
		Assert.Equal(200, Balance(Coin));
		scene.shop.buy500coin();
		scene.shop.buy1000coin();
		scene.shop.buy2000coin();
		Assert.Equal(3700, Balance(Coin));
		Assert.Equal(3700, PlayerPrefs.GetInt("Moolah"));
		Assert.False(scene.shop.loadingScreen.activeSelf);
	}

	[Fact]
	public void ShareWhenLoggedOutLogsInThenPostsOnceAndNotOnLaterLogins()
	{
		PlayerPrefs.SetInt("GameScore", 42);
		// Sharing while logged out logs in first. The later manual login counts as a second login
		// but must not post the story again.
		scene.share.PostFacebook();
		SoomlaProfile.Login(Provider.FACEBOOK);
		Assert.Equal(2, Times("[Soomla Profile] logged in: FACEBOOK"));
		Assert.Equal(1, Times("story posted to FACEBOOK: I scored 42 points"));
	}
}
