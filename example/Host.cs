using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

// Does Unity's part: opens Menu, reads input lines until they end, runs the frames, prints what shows.
public static class Host
{
	public static Leaderboard server;

	public static void Main(string[] args)
	{
		PlayerPrefs.Open(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.json");
		Start("Menu", false);
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line = input.ReadLine(); line != null; line = input.ReadLine()) Do(line);
		server.Stop();
	}

	// A new launch of the game on a level: the game and the engine begin anew. A fresh one also
	// forgets the device's saved settings and purchases, and starts a new leaderboard server.
	public static void Start(string level, bool fresh)
	{
		Reset(typeof(Global_Controller).Assembly, null);
		Reset(typeof(Engine).Assembly, fresh ? null : new Type[] { typeof(PlayerPrefs), typeof(Reign.InAppPurchaseManager) });
		if (fresh || server == null)
		{
			if (server != null) server.Stop();
			server = new Leaderboard(Environment.GetEnvironmentVariable("LEADERBOARD_SALT") ?? "YOUR_LEADERBOARD_SALT");
		}
		FB.firstName = "Local";
		FB.lastName = "Player";
		Engine.levels = new string[] { "", "Menu", "Main" };
		Engine.build = Levels.Build;
		Engine.Load(level, false);
	}

	// Static fields back to their first values, as in a new process.
	static void Reset(Assembly assembly, Type[] keep)
	{
		foreach (Type type in assembly.GetTypes())
		{
			if (type.ContainsGenericParameters || (keep != null && Array.IndexOf(keep, type) >= 0)) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
			if (type.TypeInitializer == null) continue;
			// Reflection runs a type initializer only once, so a short method calls it again.
			DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = init.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			init.Invoke(null, null);
		}
	}

	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.Objects()) if (go.name == name) return go;
		return null;
	}

	public static void Do(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : "";
		GameObject target = null, player = null;
		if (words[0] == "click" || words[0] == "hit")
		{
			target = Find(rest);
			player = Find("Player");
			string missing = target == null ? rest : words[0] == "hit" && player == null ? "Player" : null;
			if (missing != null)
			{
				Console.WriteLine("no object " + missing);
				return;
			}
		}
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(rest); i > 0; i--) Frame();
				break;
			case "click":
				Input.over = target;
				Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
				Input.mouseDown = Input.mouseHeld = true;
				Frame();
				Input.mouseHeld = false;
				Input.mouseUp = true;
				Frame();
				break;
			case "press":
				string[] xy = rest.Split(' ');
				Input.over = null;
				Input.mousePosition = new Vector3(int.Parse(xy[0]), int.Parse(xy[1]));
				Input.mouseDown = !Input.mouseHeld;
				Input.mouseHeld = true;
				Frame();
				break;
			case "release":
				Input.mouseHeld = false;
				Input.mouseUp = true;
				Frame();
				break;
			case "type":
				Input.inputString = rest;
				break;
			case "key":
				Input.key = rest;
				break;
			case "hit":
				Physics2D.Touch(player, target);
				break;
			case "show":
				Console.WriteLine(Show());
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown line: " + line);
				break;
		}
	}

	static void Frame()
	{
		Engine.Frame();
		Input.mouseDown = Input.mouseUp = false;
		Input.inputString = "";
		Input.key = null;
	}

	// The level, each shown TextMesh as NAME: text, and the GUI labels and fields of the last frame.
	public static string Show()
	{
		StringBuilder text = new StringBuilder("level " + Engine.levels[Application.loadedLevel]);
		foreach (GameObject go in Engine.Objects())
		{
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null) text.Append("\n" + go.name + ": " + mesh.text.Replace("\n", " | "));
		}
		foreach (string line in GUI.shown) text.Append("\n" + line);
		return text.ToString();
	}
}
