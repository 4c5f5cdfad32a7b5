/*
 * Wraps the Facebook SDK in static calls for login, logout and feed sharing, and keeps the
 * logged-in player's name in FB_Username. Init starts the SDK. When init completes, a stored
 * "Facebook" preference of 1 logs the player in automatically. A successful login sets that
 * preference and requests the player's first and last name, which Callback_GetName joins into
 * FB_Username. Sharing while logged out starts a login whose callback calls FB_Share again, so the
 * share request continues after the login round trip.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class FB_SDK : MonoBehaviour {
    public static string FB_Username;

    private Texture2D Rectangle;
    public Texture2D ProfileTexture;

    private string lastResponse;
	private bool Face;

    // Use this for initialization
    public static void Init() {
        FB.Init(OnInitComplete, HideUnity);
    }

    private static void OnInitComplete() {
        Debug.Log("FB init complete");
		if(PlayerPrefs.GetInt ("Facebook") == 1){
			FB_Login();
		}
    }

    private static void HideUnity(bool focus) {
		// The callback's flag picks the game speed: true runs time at normal speed (1) and false
		// freezes it (0).
		Time.timeScale = focus ? 1 : 0;
    }

    public static void FB_Logout() {
        if (FB.IsLoggedIn)
            FB.Logout();
    }

    public static void FB_Login(bool share = false) {
		// The flag only chooses the callback. Both branches ask for the same permissions, but a
		// share login goes on to post the score instead of fetching the name.
		if (!share) {
			FB.Login (
				"email, publish_actions, basic_info",
				Callback_Login
			);
		} else {
			FB.Login (
				"email, publish_actions, basic_info",
				Callback_LoginShare
			);
		}
    }

	private static void Callback_LoginShare(FBResult result) {
		if (FB.IsLoggedIn) {
			// The score text reads the current level's points when the login answer arrives, not
			// when the share was first requested.
			FB_Share ("https://www.facebook.com/apps/application.php?id=YOUR_FACEBOOK_APP_ID", "New score!", "I've scored "+Global_Controller.Level.Points.ToString()+" points in Icy Jump! Can you beat me?");
		}
	}

    private static void LogCallback(FBResult response) {
        // Only a response whose text is exactly the cancelled-true JSON body logs the player out.
        // Every other response is ignored.
        if (response.Text == "{\"cancelled\":true}" && FB.IsLoggedIn) { FB_Logout(); }
    }

    public static void FB_Share(string link, string linkName, string linkDesc) {

        if (FB.IsLoggedIn) {
            FB.Feed(
                string.Empty,
                link,
                linkName,
                string.Empty,
                linkDesc,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                null,
                LogCallback
                );
        } else
            FB_Login(true);
    }

    private static void Callback_Login(FBResult result) {
		if (result.Error != null)
			Debug.LogError("Error response: \n" + result.Error);
		else if (!FB.IsLoggedIn)
			Debug.LogWarning("Login cancelled by user");
		else {
			Debug.Log("Logged in as " + FB.UserId);
			FB.API("/me?fields=first_name,last_name", HttpMethod.GET, Callback_GetName);
			// Storing 1 makes OnInitComplete log in automatically on the next launch.
			PlayerPrefs.SetInt("Facebook",1);
		}
    }

    private static void Callback_GetName(FBResult result) {
        Debug.Log("error:" + result.Error);
        Debug.Log("text:" + result.Text);

        if(result == null){ Debug.LogError("result is null"); return;}

        Dictionary<string,object> obj =  Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string,object>;
        Debug.Log(obj);
        // If the reply does not parse to an object, or lacks either name key, FB_Username keeps
        // its previous value.
        if(obj == null || !obj.ContainsKey("first_name") || !obj.ContainsKey("last_name")) return;

        FB_Username = (string)obj["first_name"]+" "+(string)obj["last_name"];
    }
}
