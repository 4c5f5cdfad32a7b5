// Stand-in for the game's leaderboard server (a game's server, not rebuilt): plain HTTP on 127.0.0.1,
// which the game's fixed address reaches through the proxy setting that it makes on start. It keeps
// nicks and best scores by device id, refuses a request whose SHA-1 hash does not match its salt, and
// answers score.php?mode=get with the score elements that Ranking reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

public class Leaderboard
{
	public Dictionary<string, string> nicks = new Dictionary<string, string>();
	public Dictionary<string, int> scores = new Dictionary<string, int>();
	string salt;
	TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

	public Leaderboard(string salt)
	{
		this.salt = salt;
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Stop(); }

	void Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = listener.AcceptTcpClient(); }
			catch (Exception) { return; }
			try
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream);
				Uri url = new Uri(new Uri("http://localhost/"), reader.ReadLine().Split(' ')[1]);
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				int status;
				string body;
				lock (this) body = Answer(url, out status);
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Forbidden") + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(bytes, 0, bytes.Length);
			}
			catch (Exception e) { Console.Error.WriteLine("leaderboard: " + e.Message); }
			client.Close();
		}
	}

	string Answer(Uri url, out int status)
	{
		Dictionary<string, string> query = new Dictionary<string, string>();
		foreach (string pair in url.Query.TrimStart('?').Split('&'))
		{
			string[] kv = pair.Split('=');
			query[kv[0]] = WebUtility.UrlDecode(kv.Length > 1 ? kv[1] : "");
		}
		string id = Value(query, "id"), game = Value(query, "game"), mode = Value(query, "mode");
		bool nick = url.AbsolutePath.EndsWith("nick.php");
		string signed = nick ? id + Value(query, "nick") : mode == "add" ? id + game + Value(query, "p1") : id + game;
		status = 403;
		if (Value(query, "hash") != Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(signed + salt))).ToLowerInvariant())
			return "wrong hash";
		status = 200;
		if (nick)
		{
			nicks[id] = query["nick"];
			return "nick saved";
		}
		if (mode == "add")
		{
			int points = int.Parse(query["p1"]);
			if (!scores.ContainsKey(id) || scores[id] < points) scores[id] = points;
			return "score saved";
		}
		XElement list = new XElement("scores");
		int position = 0;
		foreach (KeyValuePair<string, int> score in scores.OrderByDescending(s => s.Value))
			list.Add(Row((++position).ToString(), score.Key, game, score.Key == id, score.Value.ToString()));
		if (!scores.ContainsKey(id)) list.Add(Row("", id, game, true, ""));
		return list.ToString();
	}

	// Ranking reads the attributes by index: position, nick, game, the asking player's "true", points.
	XElement Row(string position, string player, string game, bool asking, string points)
	{
		return new XElement("score", new XAttribute("position", position), new XAttribute("nick", Value(nicks, player)),
			new XAttribute("game", game), new XAttribute("player", asking ? "true" : "false"), new XAttribute("points", points));
	}

	static string Value(Dictionary<string, string> d, string key)
	{
		string value;
		return d.TryGetValue(key, out value) ? value : "";
	}
}
