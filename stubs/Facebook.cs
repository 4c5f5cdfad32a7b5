// Stand-in for the Facebook SDK for Unity (a sign-in service, not rebuilt): one local account whose
// name the host sets. Login signs it in unless the host says that the user cancels; API answers /me
// from the account and keeps POSTed scores; Feed prints the post. MiniJSON hands on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text, Error;
}

public static class FB
{
	public static string firstName = "", lastName = "";
	// The user cancels the sign-in and the posts.
	public static bool cancel;
	public static List<string> scores = new List<string>();
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get { return "local"; } }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { onInitComplete(); }

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = !cancel;
		Console.WriteLine(cancel ? "facebook: sign-in cancelled" : "facebook: signed in as " + firstName + " " + lastName);
		callback(new FBResult { Text = cancel ? "{\"cancelled\":true}" : "{\"user_id\":\"local\"}" });
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		Console.WriteLine("facebook: signed out");
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		if (method == Facebook.HttpMethod.POST)
		{
			scores.Add(formData["score"]);
			Console.WriteLine("facebook: posted " + query + " score=" + formData["score"]);
		}
		if (callback != null)
			callback(new FBResult { Text = JsonConvert.SerializeObject(new Dictionary<string, string> { { "first_name", firstName }, { "last_name", lastName } }) });
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource,
		string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		if (!cancel) Console.WriteLine("facebook feed: " + linkName + " | " + linkDescription + " | " + link);
		callback(new FBResult { Text = cancel ? "{\"cancelled\":true}" : "{\"id\":\"local_1\"}" });
	}
}

namespace Facebook
{
	public enum HttpMethod { GET, POST }
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) { return JsonConvert.DeserializeObject<Dictionary<string, object>>(json); }
	}
}
