/*
 * Starts the app's services at launch. Awake configures and activates Google Play Games, begins a
 * sign-in whose result is just logged, caps the frame rate at 30 on the listed mobile platforms,
 * keeps its own object across scene loads and then loads the Logo scene. Start, which runs later,
 * initializes the Grow modules, the Soomla store with ToysIncStoreAssets, and Soomla Profile,
 * attaching each handler before the matching Initialize call.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Grow.Highway;
using Soomla.Store;
using Soomla.Profile;

public class BootStrapper : MonoBehaviour
{
	private void Awake()
	{
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();
		// The second argument asks for a silent sign-in; either outcome only reaches
		// OnAuthenticateCompleted, which logs it.
		PlayGamesPlatform.Instance.Authenticate((success) => {  OnAuthenticateCompleted(success);} , true);

		switch (Application.platform) {
		case RuntimePlatform.Android:
		case RuntimePlatform.IPhonePlayer:
		case RuntimePlatform.BlackBerryPlayer:
			Application.targetFrameRate = 30;  
			break;
		}

		Debug.Log("AWAKE");
		// Without this the object would be destroyed when Logo loads, leaving its handlers on the
		// static Soomla events attached to a destroyed component.
		DontDestroyOnLoad(gameObject);
		Application.LoadLevel("Logo");
	}

	void Start()
	{
		GrowHighway.Initialize();
		Grow.Insights.GrowInsights.Initialize();
		Grow.Sync.GrowSync.Initialize(suppressErrorLogs:true, enableConsoleLogs:true);
		Grow.Gifting.GrowGifting.Initialize();

		// The handler is attached before Initialize so it is already in place if the event is
		// raised during that call.
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
		SoomlaStore.Initialize(new ToysIncStoreAssets());

		ProfileEvents.OnSoomlaProfileInitialized += OnSoomlaProfileInitialized;
		ProfileEvents.OnLoginFailed += OnLoginFailed;
		SoomlaProfile.Initialize();
		Debug.Log("Initialized Soomla");
	}

	void OnSoomlaProfileInitialized()
	{
		Debug.Log("OnSoomlaProfileInitialized");
	}


	void OnLoginFailed(Provider provider, string message, bool autoLogin, string payload)
	{
		Debug.Log("OnLoginFailed provider=" + provider + " message=" + 
			message + " autoLogin=" + autoLogin + " payload=" + payload);
	}


	void OnAuthenticateCompleted(bool success)
	{
		Debug.Log("OnAuthenticateCompleted success=" + success);
	}

	public void OnSoomlaStoreInitialized()
	{
		
	}

}
