// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi), a sign-in service: not
// rebuilt. An interactive sign-in succeeds unless a test's own call sets PlayerCancels; a silent one
// fails until the player has signed in interactively in this run. Reports are recorded only while
// signed in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public static bool PlayerCancels;
		public static PlayGamesPlatform Instance;
		static bool signedIn;
		List<string> achievements = new List<string>();
		List<string> scores = new List<string>();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Instance = new PlayGamesPlatform();
		}

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public void Authenticate(Action<bool> callback, bool silent)
		{
			if(!silent && !PlayerCancels)
			{
				signedIn = true;
				Debug.Log("[Play Games] signed in");
			}
			callback(signedIn);
		}

		public bool IsAuthenticated()
		{
			return signedIn;
		}

		public ILocalUser localUser { get { return this; } }

		void ILocalUser.Authenticate(Action<bool> callback)
		{
			Authenticate(callback, false);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if(signedIn)
				achievements.Add(achievementID + " " + progress + "%");
			callback(signedIn);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if(signedIn)
				scores.Add(board + " " + score);
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("[Play Games] achievements shown: " + string.Join(", ", achievements));
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("[Play Games] leaderboard shown: " + string.Join(", ", scores));
		}
	}
}
