/*
 * Handles the shop and promotion buttons. Coin packs and character unlocks go through Soomla
 * StoreInventory, the rate button opens the store rating page, and the like and try buttons open
 * outside links. Each try button pays a one-time coin bonus recorded in PlayerPrefs. Soomla's
 * purchase-started event shows loadingScreen, while the purchased, cancelled and unexpected-error
 * events hide it, with a sound on success.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Soomla.Profile;
using Soomla.Store;
using DarkTonic.MasterAudio;

public class IAPController : MonoBehaviour {

	public GameObject rateGo;
	public GameObject likeIXRORIOPageMoolahGo;
	public GameObject likeQuavoniaPageMoolahGo;
	public GameObject tryWhizKittyMoolahGo;
	public GameObject trySolitaireMoolahGo;

	public GameObject loadingScreen;

	bool isForceLoginFB = false;
	bool isLikeIXRORIO;
	/// <summary>
	/// Set while RedirectURL waits, so extra taps on either like button during that half second
	/// don't start more redirects.
	/// </summary>
	bool isRedirecting;

	void OnEnable()
	{

	}

	void Start () 
	{
		ProfileEvents.OnLoginFinished += OnLoginFinished;
		ProfileEvents.OnLoginFailed += OnLoginFailed;

		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		StoreEvents.OnUnexpectedStoreError += OnUnexpectedStoreError;

		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;
	}

	void OnDestroy()
	{
		ProfileEvents.OnLoginFinished -= OnLoginFinished;
		ProfileEvents.OnLoginFailed -= OnLoginFailed;

		StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
		StoreEvents.OnUnexpectedStoreError -= OnUnexpectedStoreError;

		StoreEvents.OnItemPurchaseStarted -= OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased -= OnItemPurchased;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void rateToysInc()
	{
		SoomlaProfile.OpenAppRatingPage();
	}

	public void likeIXRORIOPage()
	{
		if(isRedirecting)
			return;

		isRedirecting = true;
		StartCoroutine(RedirectURL("https://social.example/studio-page"));
	}

	IEnumerator RedirectURL(string url)
	{
		// The flag is cleared before the page opens, so the next tap after the half-second wait
		// works again.
		yield return new WaitForSeconds(0.5f);

		isRedirecting = false;
		Application.OpenURL(url);
	}

	public void likeQuavoniaPage()
	{
		if(isRedirecting)
			return;
		
		isRedirecting = true;
		StartCoroutine(RedirectURL("https://social.example/publisher-page"));
	}

	public void tryWhizKitty()
	{
		Utils.RedirectToURL(Constants.URL_WHIZKITTY_ANDROID);
		// GetInt gives 0 for a key never set, so the 20 coins are paid on the first tap only,
		// while the link opens on every tap. The flag is saved before the coins are given.
		int didTryWhizKitty = PlayerPrefs.GetInt(Constants.DID_TRY_WHYZKITTY_KEY);
		if(didTryWhizKitty == 0)
		{
			PlayerPrefs.SetInt(Constants.DID_TRY_WHYZKITTY_KEY, 1);

			StoreInventory.GiveItem(ToysIncStoreAssets.COIN_CURRENCY_ID, 20);

			tryWhizKittyMoolahGo.SetActive(false);
		}
	}

	public void trySolitaire()
	{
		Utils.RedirectToURL(Constants.URL_SOLITAIRE_IOS);
		// Same one-time rule as tryWhizKitty, with a bonus of 25 coins.
		int didTrySolitaire = PlayerPrefs.GetInt(Constants.DID_TRY_SOLITAIRE_KEY);
		if(didTrySolitaire == 0)
		{
			PlayerPrefs.SetInt(Constants.DID_TRY_SOLITAIRE_KEY, 1);

			trySolitaireMoolahGo.SetActive(false);

			StoreInventory.GiveItem(ToysIncStoreAssets.COIN_CURRENCY_ID, 25);
		}
	}

	public void buy200coin()
	{
		// Each buy method starts a Soomla purchase of one coin pack by its item id; the outcome
		// arrives through the store event handlers below.
		StoreInventory.BuyItem(ToysIncStoreAssets.COIN_200_PACK.ItemId);
	}

	public void buy500coin()
	{
		StoreInventory.BuyItem(ToysIncStoreAssets.COIN_500_PACK.ItemId);
	}

	public void buy1000coin()
	{
		StoreInventory.BuyItem(ToysIncStoreAssets.COIN_1000_PACK.ItemId);
	}

	public void buy2000coin()
	{
		StoreInventory.BuyItem(ToysIncStoreAssets.COIN_2000_PACK.ItemId);
	}

	public void unlockOctopus()
	{
		// The unlock goes ahead only when CanAfford is true; otherwise a log line is the only
		// result.
		if(ToysIncStoreAssets.OCTOPOPS_LTVG.CanAfford()) {
			ToysIncStoreAssets.OCTOPOPS_LTVG.Buy("Payloas Octopus");

			StoreInventory.BuyItem(ToysIncStoreAssets.OCTOPOPS_LTVG.ItemId);
			
		} else {
			Debug.Log("Need to Buy coins to Buy Octopus");
		}
	}

	public void unlockBilly()
	{
		if(ToysIncStoreAssets.BILLY_LTVG.CanAfford()) {
			ToysIncStoreAssets.BILLY_LTVG.Buy("Payloas Octopus");
			
			StoreInventory.BuyItem(ToysIncStoreAssets.BILLY_LTVG.ItemId);
			
		} else {
			Debug.Log("Need to Buy coins to Buy Octopus");
		}
	}

	public void OnItemPurchased(Soomla.Store.PurchasableVirtualItem pvi, string payload)
	{
		// Hides the overlay raised in OnItemPurchaseStarted and plays the Moolah sound.
		loadingScreen.SetActive(false);
		MasterAudio.PlaySoundAndForget("Moolah");
	}

	void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
	{
		loadingScreen.SetActive(true);
	}

	void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		loadingScreen.SetActive(false);
	}

	void OnUnexpectedStoreError(int i)
	{
		// Cancellation and unexpected store errors also hide the overlay, so it does not stay over
		// the screen when no purchase completes.
		loadingScreen.SetActive(false);
	}

	public void OnLoginFinished(UserProfile userProfileJson, bool autoLogin, string payload)
	{
		Debug.Log("Finished Loginging ====== YOW!!!: " + userProfileJson.Provider);

		if(userProfileJson.Provider == Provider.FACEBOOK && isForceLoginFB)
		{
			Debug.Log("Trying to call likeQuavoniaPage FUCN again");

			isForceLoginFB = false;
			if(isLikeIXRORIO)
				likeIXRORIOPage();
			else
				likeQuavoniaPage();
		}
	}

	public void OnLoginFailed(Provider provider, string message, bool autoLogin, string payload)
	{
		Debug.Log(
			"OnLoginFailed provider=" + provider + " message=" + 
			message + " autoLogin=" + autoLogin + " payload=" + payload);
	}

}
