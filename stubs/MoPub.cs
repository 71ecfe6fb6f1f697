// Stand-in for the MoPub ad SDK (MoPub, MoPubManager, MoPubAdPosition), an ad service: not
// rebuilt. A shown banner loads on the next frame, a requested rewarded video loads at once, and
// a shown one plays to its reward.
using System;
using UnityEngine;

public enum MoPubAdPosition { TopCenter }

public static class MoPub
{
	public static void reportApplicationOpen(string iTunesAppId)
	{
		Debug.Log("[MoPub] app open reported: " + iTunesAppId);
	}

	public static void createBanner(string adUnitId, MoPubAdPosition position)
	{
		Debug.Log("[MoPub] banner created: " + adUnitId + " at " + position);
	}

	public static void showBanner(bool shouldShow)
	{
		Debug.Log("[MoPub] banner " + (shouldShow ? "shown" : "hidden"));
		if(shouldShow)
			EngineLoop.nextFrame.Add(() => MoPubManager.onAdLoadedEvent?.Invoke(50f));
	}

	public static void initializeRewardedVideo()
	{
		Debug.Log("[MoPub] rewarded video initialised");
	}

	public static void requestRewardedVideo(string adUnitId, object mediationSettings)
	{
		MoPubManager.onRewardedVideoLoadedEvent?.Invoke(adUnitId);
	}

	public static void showRewardedVideo(string adUnitId)
	{
		Debug.Log("[MoPub] rewarded video played: " + adUnitId);
		MoPubManager.onRewardedVideoReceivedRewardEvent?.Invoke(new MoPubManager.RewardedVideoData());
	}
}

public static class MoPubManager
{
	public class RewardedVideoData
	{
	}

	public static Action<float> onAdLoadedEvent;
	public static Action onAdFailedEvent;
	public static Action onAdClickedEvent;
	public static Action onAdExpandedEvent;
	public static Action onAdCollapsedEvent;
	public static Action<string> onRewardedVideoLoadedEvent;
	public static Action<string> onRewardedVideoFailedEvent;
	public static Action<string> onRewardedVideoExpiredEvent;
	public static Action<string> onRewardedVideoFailedToPlayEvent;
	public static Action<RewardedVideoData> onRewardedVideoReceivedRewardEvent;
}
