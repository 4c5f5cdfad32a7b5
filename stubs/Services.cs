// Stand-in for Unity's static services (UnityEngine): application, time, input, screen, device,
// saved settings, log, immediate-mode GUI and WWW. What a device would show goes to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;

namespace UnityEngine
{
	public class NotConvertedAttribute : Attribute { }
	public class NotRenamedAttribute : Attribute { }

	public static class Application
	{
		public static int targetFrameRate, loadedLevel;
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { Engine.pending = Engine.levels[index]; }
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
		public static void Quit() { Console.WriteLine("quit"); }
	}

	// A frame is 1/60 s times timeScale.
	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	// Set by the host for each frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static string inputString = "";
		public static bool mouseDown, mouseHeld, mouseUp;
		public static string key;
		public static GameObject over;

		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static bool GetKeyDown(string name) { return key == name; }
		public static bool GetKeyUp(KeyCode code) { return key == code.ToString().ToLower(); }
	}

	public static class Screen
	{
		public static int width = 832, height = 499;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName;
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	// Keeps its keys in the file that Open names, so they persist across runs; else in memory.
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> keys = new Dictionary<string, string>();

		public static void Open(string path)
		{
			file = path;
			keys = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		static string Get(string key, string type)
		{
			string value;
			return keys.TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(type.Length) : null;
		}

		static void Set(string key, string type, string value)
		{
			keys[key] = type + value;
			Save();
		}

		public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, "f:"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Set(key, "s:", value); }
		public static void SetInt(string key, int value) { Set(key, "i:", value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void Save()
		{
			if (file != null) File.WriteAllText(file, JsonConvert.SerializeObject(keys, Formatting.Indented));
		}
	}

	public class GUIStyle { }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	// Records what it shows for the host; a button is true on the frame the mouse goes up inside it.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(), Quaternion.identity, new Vector3(1, 1, 1));
		public static List<string> shown = new List<string>();

		public static void DrawTexture(Rect r, Texture2D texture) { shown.Add("texture: " + r.width + "x" + r.height); }
		public static void Label(Rect r, string text, GUIStyle style) { shown.Add("label: " + text); }

		public static string TextField(Rect r, string text, GUIStyle style)
		{
			text += Input.inputString;
			shown.Add("field: " + text);
			return text;
		}

		public static bool Button(Rect r, string text, GUIStyle style)
		{
			float x = Input.mousePosition.x / matrix.scale.x, y = (Screen.height - Input.mousePosition.y) / matrix.scale.y;
			return Input.GetMouseButtonUp(0) && x >= r.xMin && x <= r.xMax && y >= r.yMin && y <= r.yMax;
		}
	}

	// A real HTTP GET through .NET's HttpClient, which honours the standard proxy setting; it is done
	// by the next frame, waiting for the answer there.
	public class WWW
	{
		System.Threading.Tasks.Task<HttpResponseMessage> request;
		string body, failure;

		public WWW(string url) { request = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.GetAsync(url); }

		public bool isDone { get { Finish(); return true; } }
		public string text { get { Finish(); return body; } }
		public string error { get { Finish(); return failure; } }

		void Finish()
		{
			if (request == null) return;
			try
			{
				HttpResponseMessage answer = request.Result;
				body = answer.Content.ReadAsStringAsync().Result;
				if (!answer.IsSuccessStatusCode) failure = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e) { failure = e.GetBaseException().Message; }
			request = null;
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}

// Ranking.cs imports this namespace; none of its members is called.
namespace UnityEngine.SocialPlatforms
{
	class Placeholder { }
}
