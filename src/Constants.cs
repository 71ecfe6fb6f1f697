/*
 * Holds shared settings as public static string fields: leaderboard and achievement IDs, reward
 * names, store links, Facebook page IDs, key names and ad unit IDs. Only the four ad fields are
 * readonly. The static constructor sets them once, before any static member of the class is first
 * used, and picks tablet or phone banner and full-screen units from the screen's physical
 * diagonal. All the other fields can be reassigned at run time by any code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class Constants
{
    public static string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    public static string ACHIEVEMENT1_ID = "YOUR_ACHIEVEMENT1_ID";
    public static string ACHIEVEMENT2_ID = "YOUR_ACHIEVEMENT2_ID";
    public static string ACHIEVEMENT3_ID = "YOUR_ACHIEVEMENT3_ID";
    public static string ACHIEVEMENT4_ID = "YOUR_ACHIEVEMENT4_ID";
    public static string ACHIEVEMENT5_ID = "YOUR_ACHIEVEMENT5_ID";

    public static string REWARD_COIN_10_LIKE_IXRORIO_PAGE = "REWARD_COIN_10_LIKE_IXRORIO_PAGE";
    public static string REWARD_COIN_10_LIKE_QUAVONIA_PAGE = "REWARD_COIN_10_LIKE_QUAVONIA_PAGE";
    public static string REWARD_COIN_10_TRIED_WHIZKITTY = "REWARD_COIN_10_TRIED_WHIZKITTY";
    public static string REWARD_COIN_10_TRIED_SOLITAIRE = "REWARD_COIN_10_TRIED_WHIZKITTY";

    //IOS urls
    public static string URL_TOYSINC_IOS = string.Empty;
    public static string URL_SOLITAIRE_IOS = "https://store.example/apps/ios/solitaire";
    public static string URL_WHIZKITTY_IOS = "https://store.example/apps/ios/whiz-kitty";

    //Android urls
    public static string URL_WHIZKITTY_ANDROID = "https://store.example/apps/android/whiz-kitty";
    public static string URL_TOYSINC_ANDROID = string.Empty;

    public static string IXRORIO_FBPAGE_ID = "YOUR_FIRST_FACEBOOK_PAGE_ID";
    public static string QUAVONIA_FBPAGE_ID = "YOUR_SECOND_FACEBOOK_PAGE_ID";

    /// <summary>
    /// Each key field from here down holds a string equal to its own field name.
    /// </summary>
    public static string IS_NEW_USER = "IS_NEW_USER";
    public static string DID_RATE_TOYSINC_KEY = "DID_RATE_TOYSINC_KEY";
    public static string DID_LIKE_QUAVONIA_PAGE_KEY = "DID_LIKE_QUAVONIA_PAGE_KEY";
    public static string DID_LIKE_IXRORIO_PAGE_KEY = "DID_LIKE_IXRORIO_PAGE_KEY";
    public static string DID_TRY_WHYZKITTY_KEY = "DID_TRY_WHYZKITTY_KEY";
    public static string DID_TRY_SOLITAIRE_KEY = "DID_TRY_SOLITAIRE_KEY";
    public static string CURRENT_CHARACTER_ITEM_ID_KEY = "CURRENT_CHARACTER_ITEM_ID_KEY";

    /// <summary>
    /// The diagonal in inches is the pixel size divided by dpi. For example, 1080 by 1920 pixels at
    /// 320 dpi gives 3.375 by 6.0 inches, so the diagonal is sqrt(11.39 + 36), about 6.88, and the
    /// tablet units are chosen.
    /// </summary>
    static Constants()
    {
        // Screen.width is an int and Screen.dpi a float, so this divides in floating point instead
        // of truncating.
        float xdp = Screen.width / Screen.dpi;
        float ydp = Screen.height / Screen.dpi;
        double screenSizeInInches = Math.Sqrt(Math.Pow(xdp, 2) + Math.Pow(ydp, 2));

        // A diagonal of 6 inches or more selects the tablet ad units; an unknown dpi (0) keeps the
        // phone units. The reward video and Unity Ads IDs are the same for both.
        if (Screen.dpi > 0 && screenSizeInInches >= 6.0)
        {
            AdBannerUnitId = "YOUR_TABLET_BANNER_AD_UNIT_ID";
            AdFullScreenPortraitUnitId = "YOUR_TABLET_FULLSCREEN_AD_UNIT_ID";
        }
        else
        {
            AdBannerUnitId = "YOUR_PHONE_BANNER_AD_UNIT_ID";
            AdFullScreenPortraitUnitId = "YOUR_PHONE_FULLSCREEN_AD_UNIT_ID";
        }
        AdRewardVideoUnitId = "YOUR_REWARD_VIDEO_AD_UNIT_ID";
        UnityAdsId = "YOUR_UNITY_ADS_GAME_ID";
    }

    //Ad constants

    public static readonly string AdBannerUnitId;
    /// <summary>
    /// These readonly fields can only be assigned in the static constructor, so they keep the
    /// values chosen there.
    /// </summary>
    public static readonly string AdFullScreenPortraitUnitId;
    public static readonly string AdRewardVideoUnitId;
    public static readonly string UnityAdsId;
}
