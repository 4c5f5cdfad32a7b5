/*
 * Sets up a banner and an interstitial through the Reign ad library and ties their events to the
 * level's pause state. Start builds the interstitial first, then fills a per-platform banner
 * description and creates the banner unless the "Ads" preference holds the exact value compared
 * below, hiding it at once. Level_Controller.Finish later makes the static banner visible, and
 * Global_Controller hides it again on each level load. The static ShowAd displays the cached
 * interstitial, and its show and close events toggle Level_Controller.SetPause.
 */
using UnityEngine;

public class Advertisement : MonoBehaviour {

	static Reign.InterstitialAd ad;
	public static Reign.Ad banner;
	public static bool AdReady=false;
	// Use this for initialization
	void Start () 
	{
		AdReady=false;
		CreateInter();
		Reign.AdDesc desc  = new Reign.AdDesc();
		
		//Start Common_SettingsBlock_Common
		desc.Visible = true;
		desc.EventCallback = new Reign.AdEventCallbackMethod(this.adEvent);
		desc.Editor_AdAPI = Reign.AdAPIs.EditorTestAd;
		desc.Editor_AdGravity = Reign.AdGravity.BottomCenter;
		desc.Editor_AdWidth = 256;
		desc.Editor_AdHeight = 32;
		desc.Editor_MillennialMediaAdvertising_APID = "";
		desc.Editor_MillennialMediaAdvertising_AdGravity = Reign.AdGravity.BottomCenter;
		desc.Editor_GuiAdScale = 1.0f;
		desc.Win8_AdAPI = Reign.AdAPIs.MicrosoftAdvertising;
		desc.Win8_MicrosoftAdvertising_ApplicationID = "";
		desc.Win8_MicrosoftAdvertising_UnitID = "";
		desc.Win8_MicrosoftAdvertising_AdGravity = Reign.AdGravity.BottomCenter;
		desc.Win8_MicrosoftAdvertising_AdSize = Reign.Win8_MicrosoftAdvertising_AdSize.Win8_MicrosoftAdvertising_AdSize_320x50;
		//End Common_SettingsBlock_Common
		
		
		
		//Start Common_SettingsBlock_WINDOWS_PHONE_8
		desc.WP8_AdAPI = Reign.AdAPIs.AdMob;
		desc.WP8_AdMob_UnitID = "YOUR_ADMOB_WP8_BANNER_UNIT_ID";
		desc.WP8_AdMob_AdGravity = Reign.AdGravity.BottomCenter;
		desc.WP8_AdMob_AdSize = Reign.WP8_AdMob_AdSize.WP8_AdMob_AdSize_Banner;
		//End Common_SettingsBlock_WINDOWS_PHONE_8
		
		
		
		//Start Common_SettingsBlock_IOS
		desc.iOS_AdAPI = Reign.AdAPIs.AdMob;
		desc.iOS_iAd_AdGravity = Reign.AdGravity.BottomCenter;
		desc.iOS_AdMob_AdGravity = Reign.AdGravity.BottomCenter;
		desc.iOS_AdMob_UnitID = "YOUR_ADMOB_IOS_BANNER_UNIT_ID";
		desc.iOS_AdMob_AdSize = Reign.iOS_AdMob_AdSize.iOS_AdMob_AdSize_Banner;
		//End Common_SettingsBlock_IOS
		
		
		
		//Start Common_SettingsBlock_ANDROID
		desc.Android_AdAPI = Reign.AdAPIs.AdMob;
		desc.Android_AdMob_UnitID = "YOUR_ADMOB_ANDROID_BANNER_UNIT_ID";
		desc.Android_AdMob_AdGravity = Reign.AdGravity.BottomCenter;
		desc.Android_AdMob_AdSize = Reign.Android_AdMob_AdSize.Android_AdMob_AdSize_Banner;
		desc.Android_AmazonAds_ApplicationKey = "";
		desc.Android_AmazonAds_AdSize = Reign.Android_AmazonAds_AdSize.Android_AmazonAds_AdSize_320x50;
		desc.Android_AmazonAds_AdGravity = Reign.AdGravity.BottomCenter;
		//End Common_SettingsBlock_ANDROID
		
		if(PlayerPrefs.GetFloat("Ads",0)!=123.654f)
			banner = Reign.AdManager.CreateAd( desc, new Reign.AdCreatedCallbackMethod( this.adCreatedCallback ) );
		// The banner stays hidden during play; a null banner is skipped here and in the other
		// scripts that touch it.
		if(banner!=null)
		banner.Visible=false;
	}
	
	void CreateInter()
	{
		Reign.InterstitialAdDesc InterDesc  = new Reign.InterstitialAdDesc();
		
		//Start Common_SettingsBlock_Common
		InterDesc.EventCallback = new Reign.InterstitialAdEventCallbackMethod( this.eventCallback );
		//End Common_SettingsBlock_Common
		
		
		
		//Start Common_SettingsBlock_WINDOWS_PHONE_8
		InterDesc.WP8_AdAPI = Reign.InterstitialAdAPIs.AdMob;
		InterDesc.WP8_AdMob_UnitID = "YOUR_ADMOB_WP8_INTERSTITIAL_UNIT_ID";
		//End Common_SettingsBlock_WINDOWS_PHONE_8
		
		
		
		//Start Common_SettingsBlock_IOS
		InterDesc.iOS_AdAPI = Reign.InterstitialAdAPIs.AdMob;
		InterDesc.iOS_AdMob_UnitID = "YOUR_ADMOB_IOS_INTERSTITIAL_UNIT_ID";
		//End Common_SettingsBlock_IOS
		
		
		
		//Start Common_SettingsBlock_ANDROID
		InterDesc.Android_AdAPI = Reign.InterstitialAdAPIs.AdMob;
		InterDesc.Android_AdMob_UnitID = "YOUR_ADMOB_ANDROID_INTERSTITIAL_UNIT_ID";
		//End Common_SettingsBlock_ANDROID
		AdReady=false;
		// AdReady is cleared before creation so it turns true only after this ad reports Ready.
		ad = Reign.InterstitialAdManager.CreateAd( InterDesc, new Reign.InterstitialAdCreatedCallbackMethod( this.createdCallback ) );
		// Caching is requested right after creation so the ad is loading before ShowAd is called.
		ad.Cache();
	}
	
	
	public static void ShowAd()
	{
		// Uses the same stored "Ads" check as banner creation, and does nothing when no
		// interstitial was created.
		if(PlayerPrefs.GetFloat("Ads",0)!=123.654f)
		if(ad!=null)ad.Show();

	}
	
	void createdCallback(bool success)
	{ 
		if(!success) 	
		{
			Debug.LogError("Failed to create InterstitialAd!");
		}
		else
		{
			Debug.Log("Created intersitialad");
		}
	}
	

	void eventCallback(Reign.InterstitialAdEvents adEvent, string eventMessage)
	{
		Debug.Log( adEvent + " " + eventMessage );
	
		// Ready marks the cached interstitial as loaded through the static AdReady flag.
		if(adEvent== Reign.InterstitialAdEvents.Ready)
			AdReady=true;
		// While the interstitial is on screen, SetPause(true) sets Time.timeScale to 0 so the
		// level stops; any of the three closing events below restores it.
		if(adEvent== Reign.InterstitialAdEvents.OnShow)
		{
			Level_Controller.SetPause(true);
		}
		if(adEvent== Reign.InterstitialAdEvents.OnError || adEvent== Reign.InterstitialAdEvents.OnDismiss || adEvent== Reign.InterstitialAdEvents.OnLeaveApplication)
		{
			Level_Controller.SetPause(false);
		}

	}
	
	void adCreatedCallback(bool succeeded)
	{
		
	}
	
		
	void adEvent(Reign.AdEvents adEvent, string eventMessage)
	{

	}
	
	
}
