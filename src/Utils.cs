/*
 * A single static helper that hands a link to Unity's Application.OpenURL.
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using UnityEngine.UI;

public class Utils
{
    public static void RedirectToURL(string url)
    {
        Application.OpenURL(url);
    }
}
