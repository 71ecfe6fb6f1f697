/*
 * Posts the player's score to Facebook through Soomla Profile. If Facebook is already logged in,
 * PostFacebook posts straight away. Otherwise it sets isForceLoginFB and starts a login, and
 * OnLoginFinished calls PostFacebook again when a Facebook login completes while that flag is set.
 * The message text comes from messageTemplate filled with the saved score.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Profile;
using Facebook.Unity;

public class SocialMediaShare : MonoBehaviour 
{
	public string linkCaption = "Toys Inc.!"; // name
	public string scoreKey = "GameScore";
	public string messageTemplate = "I scored <score> points in Toys Inc.!"; // description

	public string googlePlayURL = "https://store.example/apps/toysinc-android";
	public string appStoreURL = "https://store.example/apps/toysinc-ios";
	
	public string facebookShareThumbnailUrl = "http://publisher.example/apps/toysinc/toysinc.png";

	bool isForceLoginFB = false;

	void Start () 
	{
		ProfileEvents.OnLoginFinished += OnLoginFinished;
		ProfileEvents.OnLoginFailed += OnLoginFailed;
	}

	void OnDestroy()
	{
		ProfileEvents.OnLoginFinished -= OnLoginFinished;
		ProfileEvents.OnLoginFailed -= OnLoginFailed;
	}

	public void PostFacebook()
	{
		// The Google Play link is used whatever the platform.
		var link = googlePlayURL;

		if(SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
		{
			Debug.Log("Trying to pos on FB");
			SoomlaProfile.UpdateStoryWithConfirmation(Provider.FACEBOOK, MessageTemplate, "Toys, Inc.", linkCaption, string.Empty, link, facebookShareThumbnailUrl, "payload");
		}
		else
		{
			// Marks this login as started for sharing, so OnLoginFinished knows to post once it
			// succeeds.
			isForceLoginFB = true;
			Debug.Log("Not yet loggedin with fb, forcing to login");
			SoomlaProfile.Login(Provider.FACEBOOK);
		}
	}

	string MessageTemplate
	{
		get
		{
			// The score is 0 when none is saved.
			var score = PlayerPrefs.GetInt(scoreKey);
			return messageTemplate.Replace("<score>", score.ToString());
		} 
	}

	void ShareCallback (IShareResult result)
	{
		if (result.Cancelled || !string.IsNullOrEmpty (result.Error)) 
		{
			Debug.Log("ShareLink Error: " + result.Error);
		} 
		else if (!string.IsNullOrEmpty (result.PostId)) 
		{
			Debug.Log (result.PostId);
		} 
		else 
		{
			Debug.Log ("ShareLink success!");
		}
	}

	public void OnLoginFinished(UserProfile userProfileJson, bool autoLogin, string payload)
	{
		Debug.Log("Finished Loginging in with FBL: " + userProfileJson.Provider);
		if(userProfileJson.Provider == Provider.FACEBOOK && isForceLoginFB)
		{
			// Cleared before posting, so a later, unrelated Facebook login does not post again.
			isForceLoginFB = false;

			PostFacebook();
		}
	}

	public void OnLoginFailed(Provider provider, string message, bool autoLogin, string payload)
	{
		Debug.Log(
			"OnLoginFailed provider=" + provider + " message=" + 
			message + " autoLogin=" + autoLogin + " payload=" + payload);
	}

}
