/*
 * Sets up a single non-consumable ad-removal in-app purchase for every supported store and records
 * ownership in the "Ads" PlayerPrefs float. Start builds one ID array, shares it across all
 * platform entries in the description and initialises the purchase manager with Callback. On
 * successful init, Callback requests a restore and resets "Ads" to 0. The restore callback writes
 * 123.654 back only if the ad ID is known, matches and was restored. RemoveAds starts a purchase
 * through the same manager, and buyAppCallback stores that same value on success and shows a
 * message box on either outcome.
 */
using UnityEngine;
using Reign;

public class AdRemoval : MonoBehaviour
{
	void Start()
    {
        // ID's
        InAppPurchaseID[] inAppIDs = { new InAppPurchaseID("pl.rennonix.icyjump.ads", 0.99m, "$", InAppPurchaseTypes.NonConsumable) };

        // Desc
        InAppPurchaseDesc desc = new InAppPurchaseDesc();

        desc.Editor_InAppIDs = inAppIDs;

        desc.Win8_InAppPurchaseAPI = InAppPurchaseAPIs.MicrosoftStore;
        // Each store reuses the editor array, so all platforms sell the same ID at the same price.
        desc.Win8_MicrosoftStore_InAppIDs = desc.Editor_InAppIDs;

        desc.WP8_InAppPurchaseAPI = InAppPurchaseAPIs.MicrosoftStore;
        desc.WP8_MicrosoftStore_InAppIDs = desc.Editor_InAppIDs;

        desc.BB10_InAppPurchaseAPI = InAppPurchaseAPIs.BlackBerryWorld;
        desc.BB10_BlackBerryWorld_InAppIDs = desc.Editor_InAppIDs;

        desc.iOS_InAppPurchaseAPI = InAppPurchaseAPIs.AppleStore;
        desc.iOS_AppleStore_InAppIDs = desc.Editor_InAppIDs;
        desc.iOS_AppleStore_SharedSecretKey = "";

        desc.Android_InAppPurchaseAPI = InAppPurchaseAPIs.GooglePlay;
        string key1 = "YOUR_GOOGLE_PLAY_BASE64_KEY";
        desc.Android_GooglePlay_InAppIDs = inAppIDs;
        desc.Android_GooglePlay_Base64Key = key1;
        desc.Android_Amazon_InAppIDs = inAppIDs;

        // When IAP has been queried and inited. Setup the stores and ID's
        InAppPurchaseManager.Init(desc, Callback);
	}
    /// <summary>
    /// Returns s with its characters in reverse order, so "abc" gives "cba".
    /// </summary>
    public static string Reverse(string s)
    {
        char[] charArray = s.ToCharArray();
        System.Array.Reverse( charArray );
        return new string( charArray );
    }

    /// <summary>
    /// Shared by both store callbacks, which clear it when a reply arrives; RemoveAds buys only
    /// while it is false.
    /// </summary>
    static bool waiting = false;
    public static void RemoveAds()
    {
        if (!waiting)
        {
            InAppPurchaseManager.MainInAppAPI.Buy("pl.rennonix.icyjump.ads", buyAppCallback);
        }
    }

    static void buyAppCallback(string inAppID, bool succeeded)
    {
        waiting = false;
        if (succeeded)
        {
            PlayerPrefs.SetFloat("Ads", 123.654F);
            MessageBoxManager.Show("Thank you for your support!", "You have just removed ads from the game. Enjoy!");
        }
        else
        {
            MessageBoxManager.Show("Oops!", "Something went wrong. Try again later.");
        }
    }

    // This will be called when InAppPurchase has been inited
    void Callback(bool succeeded)
    {
        if (succeeded)
        {
            // Get avail InAppPurchases
            InAppPurchaseManager.MainInAppAPI.Restore(restoreAppsCallback);

            // This is not purchased by default
            PlayerPrefs.SetFloat("Ads", 0);
        }
    }

    void restoreAppsCallback(string inAppID, bool succeeded)
    {
        waiting = false;
        int index = InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID(inAppID);

        if (index != -1 && inAppID == "pl.rennonix.icyjump.ads" && succeeded)
        {
            PlayerPrefs.SetFloat("Ads", 123.654F);
        }
    }


    void Update()
    {
    }
}
