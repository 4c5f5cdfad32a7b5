/*
 * Fetches a URL and reports either true with the body or false with the error text, using one
 * shared object to run the coroutines.
 */
using UnityEngine;
using System.Collections;

public class WebRequest : MonoBehaviour {

	static WebRequest instance;

	public static void Get(string url, System.Action<bool,string> callback)
	{
		// The shared object is made on first use and kept across level loads.
		if(instance==null)
		{
			GameObject go=new GameObject("WebRequest");
			DontDestroyOnLoad(go);
			instance=go.AddComponent<WebRequest>();
		}
		instance.StartCoroutine(instance.Request(url,callback));
	}

	IEnumerator Request(string url, System.Action<bool,string> callback)
	{
		WWW www=new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error))
			callback(true,www.text);
		else
			callback(false,www.error);
	}
}
