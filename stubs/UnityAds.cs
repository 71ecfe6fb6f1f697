// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: not rebuilt. Initialize makes
// it ready, and a shown video ends Finished; only a test's own call sets ready or nextResult.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool ready;
		public static ShowResult nextResult;

		public static void Initialize(string gameId, bool testMode)
		{
			ready = true;
		}

		public static bool IsReady(string placementId = null)
		{
			return ready;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("[Unity Ads] video played: " + placementId);
			options.resultCallback(nextResult);
		}
	}
}
