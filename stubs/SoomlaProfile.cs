// Stand-in for Soomla Profile (Soomla.Profile), Facebook sign-in and posting: not rebuilt. Login
// always succeeds; a story is printed as posted and the rating page as opened.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Profile
{
	public enum Provider { FACEBOOK }

	public class UserProfile
	{
		public Provider Provider;

		public UserProfile(Provider provider)
		{
			Provider = provider;
		}

		public string toJSONObject()
		{
			return "{\"provider\":\"" + Provider.ToString().ToLower() + "\"}";
		}
	}

	public static class ProfileEvents
	{
		public static Action OnSoomlaProfileInitialized;
		public static Action<UserProfile, bool, string> OnLoginFinished;
		public static Action<Provider, string, bool, string> OnLoginFailed;
	}

	public static class SoomlaProfile
	{
		static HashSet<Provider> loggedIn = new HashSet<Provider>();

		public static void Initialize()
		{
			ProfileEvents.OnSoomlaProfileInitialized?.Invoke();
		}

		public static bool IsLoggedIn(Provider provider)
		{
			return loggedIn.Contains(provider);
		}

		public static void Login(Provider provider)
		{
			loggedIn.Add(provider);
			Debug.Log("[Soomla Profile] logged in: " + provider);
			// Login finishes within the call, with no Facebook dialog, firing OnLoginFinished
			// before returning; Soomla's real login waits on Facebook and reports later.
			ProfileEvents.OnLoginFinished?.Invoke(new UserProfile(provider), false, "");
		}

		public static void UpdateStoryWithConfirmation(Provider provider, string message, string name, string caption, string description,
			string link, string pictureUrl, string payload)
		{
			Debug.Log("[Soomla Profile] story posted to " + provider + ": " + message + " | " + name + " | " + caption + " | " + link + " | " + pictureUrl);
		}

		public static void OpenAppRatingPage()
		{
			Debug.Log("[Soomla Profile] app rating page opened");
		}
	}
}
