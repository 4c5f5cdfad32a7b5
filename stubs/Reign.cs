// Stand-in for the Reign plug-in (ads, in-app purchases, message box); ads and billing are not rebuilt.
// A banner keeps and prints its state; an interstitial reports Ready when cached, OnShow when shown
// and OnDismiss on the player's next click or tap. The store always answers unpaid, each answer on a
// later frame; only a test's own call to InAppPurchaseManager.SetPaid makes a product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Reign
{
	public enum MessageBoxResult { Ok, Cancel }
	public enum AdAPIs { EditorTestAd, MicrosoftAdvertising, AdMob }
	public enum AdGravity { BottomCenter }
	public enum AdEvents { }
	public enum Win8_MicrosoftAdvertising_AdSize { Win8_MicrosoftAdvertising_AdSize_320x50 }
	public enum WP8_AdMob_AdSize { WP8_AdMob_AdSize_Banner }
	public enum iOS_AdMob_AdSize { iOS_AdMob_AdSize_Banner }
	public enum Android_AdMob_AdSize { Android_AdMob_AdSize_Banner }
	public enum Android_AmazonAds_AdSize { Android_AmazonAds_AdSize_320x50 }
	public enum InterstitialAdAPIs { AdMob }
	public enum InterstitialAdEvents { Ready, OnShow, OnDismiss, OnError, OnLeaveApplication }
	public enum InAppPurchaseTypes { NonConsumable }
	public enum InAppPurchaseAPIs { MicrosoftStore, BlackBerryWorld, AppleStore, GooglePlay }

	public delegate void AdEventCallbackMethod(AdEvents adEvent, string eventMessage);
	public delegate void AdCreatedCallbackMethod(bool succeeded);
	public delegate void InterstitialAdEventCallbackMethod(InterstitialAdEvents adEvent, string eventMessage);
	public delegate void InterstitialAdCreatedCallbackMethod(bool succeeded);

	public class AdDesc
	{
		public bool Visible;
		public AdEventCallbackMethod EventCallback;
		public AdAPIs Editor_AdAPI, Win8_AdAPI, WP8_AdAPI, iOS_AdAPI, Android_AdAPI;
		public AdGravity Editor_AdGravity, Editor_MillennialMediaAdvertising_AdGravity, Win8_MicrosoftAdvertising_AdGravity, WP8_AdMob_AdGravity,
			iOS_iAd_AdGravity, iOS_AdMob_AdGravity, Android_AdMob_AdGravity, Android_AmazonAds_AdGravity;
		public int Editor_AdWidth, Editor_AdHeight;
		public float Editor_GuiAdScale;
		public string Editor_MillennialMediaAdvertising_APID, Win8_MicrosoftAdvertising_ApplicationID, Win8_MicrosoftAdvertising_UnitID,
			WP8_AdMob_UnitID, iOS_AdMob_UnitID, Android_AdMob_UnitID, Android_AmazonAds_ApplicationKey;
		public Win8_MicrosoftAdvertising_AdSize Win8_MicrosoftAdvertising_AdSize;
		public WP8_AdMob_AdSize WP8_AdMob_AdSize;
		public iOS_AdMob_AdSize iOS_AdMob_AdSize;
		public Android_AdMob_AdSize Android_AdMob_AdSize;
		public Android_AmazonAds_AdSize Android_AmazonAds_AdSize;
	}

	public class Ad
	{
		internal bool visible;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Console.WriteLine("banner: " + (value ? "shown" : "hidden")); }
		}

		public void Refresh() { Console.WriteLine("banner: refreshed"); }
	}

	public static class AdManager
	{
		public static Ad CreateAd(AdDesc desc, AdCreatedCallbackMethod createdCallback)
		{
			Ad ad = new Ad();
			ad.visible = desc.Visible;
			createdCallback(true);
			return ad;
		}
	}

	public class InterstitialAdDesc
	{
		public InterstitialAdEventCallbackMethod EventCallback;
		public InterstitialAdAPIs WP8_AdAPI, iOS_AdAPI, Android_AdAPI;
		public string WP8_AdMob_UnitID, iOS_AdMob_UnitID, Android_AdMob_UnitID;
	}

	public class InterstitialAd
	{
		internal InterstitialAdDesc desc;

		public void Cache() { desc.EventCallback(InterstitialAdEvents.Ready, ""); }

		public void Show()
		{
			Console.WriteLine("interstitial: shown");
			ReignService.Instance.shown = this;
			desc.EventCallback(InterstitialAdEvents.OnShow, "");
		}
	}

	public static class InterstitialAdManager
	{
		public static InterstitialAd CreateAd(InterstitialAdDesc desc, InterstitialAdCreatedCallbackMethod createdCallback)
		{
			createdCallback(true);
			return new InterstitialAd { desc = desc };
		}
	}

	public class InAppPurchaseID
	{
		internal string id;
		public InAppPurchaseID(string id, decimal price, string currency, InAppPurchaseTypes type) { this.id = id; }
	}

	public class InAppPurchaseDesc
	{
		public InAppPurchaseID[] Editor_InAppIDs, Win8_MicrosoftStore_InAppIDs, WP8_MicrosoftStore_InAppIDs, BB10_BlackBerryWorld_InAppIDs,
			iOS_AppleStore_InAppIDs, Android_GooglePlay_InAppIDs, Android_Amazon_InAppIDs;
		public InAppPurchaseAPIs Win8_InAppPurchaseAPI, WP8_InAppPurchaseAPI, BB10_InAppPurchaseAPI, iOS_InAppPurchaseAPI, Android_InAppPurchaseAPI;
		public string iOS_AppleStore_SharedSecretKey, Android_GooglePlay_Base64Key;
	}

	public class InAppPurchaseAPI
	{
		internal InAppPurchaseID[] ids;

		public void Buy(string inAppID, Action<string, bool> callback)
		{
			ReignService.Instance.Later(delegate { callback(inAppID, InAppPurchaseManager.paid.Contains(inAppID)); });
		}

		public void Restore(Action<string, bool> callback)
		{
			foreach (InAppPurchaseID p in ids) Buy(p.id, callback);
		}

		public int GetAppIndexForAppID(string inAppID) { return Array.FindIndex(ids, p => p.id == inAppID); }
	}

	public static class InAppPurchaseManager
	{
		internal static List<string> paid = new List<string>();
		public static InAppPurchaseAPI MainInAppAPI;

		public static void Init(InAppPurchaseDesc desc, Action<bool> callback)
		{
			// Every platform gets the editor product list here, and the other lists, store APIs
			// and keys in desc are ignored. The plug-in picks them for the platform it runs on.
			MainInAppAPI = new InAppPurchaseAPI { ids = desc.Editor_InAppIDs };
			ReignService.Instance.Later(delegate { callback(true); });
		}

		// For a test's own call only: nothing else makes the store answer paid.
		public static void SetPaid(string inAppID) { paid.Add(inAppID); }
	}

	public static class MessageBoxManager
	{
		public static void Show(string title, string message) { Console.WriteLine("message box: " + title + " | " + message); }
	}

	// Kept across levels: gives the store's answers a frame or two later, and closes a shown
	// interstitial on the player's next click or tap.
	class ReignService : MonoBehaviour
	{
		static ReignService instance;
		internal InterstitialAd shown;
		List<Action> queued = new List<Action>(), due = new List<Action>();

		internal static ReignService Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("Reign");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<ReignService>();
				}
				return instance;
			}
		}

		internal void Later(Action answer) { queued.Add(answer); }

		void Update()
		{
			List<Action> now = due;
			due = queued;
			queued = new List<Action>();
			foreach (Action answer in now) answer();
			if (shown != null && Input.GetMouseButtonDown(0))
			{
				InterstitialAd ad = shown;
				shown = null;
				Console.WriteLine("interstitial: closed");
				ad.desc.EventCallback(InterstitialAdEvents.OnDismiss, "");
			}
		}
	}
}
