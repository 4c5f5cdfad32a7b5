/*
 * Reads and submits the leaderboard over HTTP GET, signing each request with a SHA-1 of the device
 * id, game name, score where sent, and a salt. GetScoreList parses the XML reply's score elements
 * into GameMenu's two ScoreBoard columns, highlights the player's row in yellow and records that
 * row's index in GameMenu.Player. ReportScore sends a score and ignores the reply.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.SocialPlatforms;

public class Ranking : MonoBehaviour {
    


	void Start () {
	}

    public static void GetScoreList() {

        // Time.time is appended so each request URL differs, which keeps a cached old list from
        // being returned.
        string url = "http://s2.rennonix.example/~leaderboards/score.php?mode=get&id=" + SystemInfo.deviceUniqueIdentifier + "&game=IcyJump&hash=" + sha1.toSha1.Sha1Sum(SystemInfo.deviceUniqueIdentifier + "IcyJump" + "YOUR_LEADERBOARD_SALT")+"&anticache="+Time.time;

        Debug.Log(url);
		
		WebRequest.Get (url, (bool success, string output) => {
			if (success) {
				Debug.Log(output);
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, the parser does not fetch external entities or DTDs named in
				// the reply.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(output);
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName("score");
                int i = 0;
                GameMenu.ScoreBoard[0].text = string.Empty;
                GameMenu.ScoreBoard[1].text = string.Empty;
				foreach (XmlNode childrenNode in nodeList) {
                    // Attributes are read by position: 0 is the rank, 1 the name, 3 a "true" flag
                    // marking the player's own entry, and 4 the score.
                    if (childrenNode.Attributes[3].Value == "true") {
                        GameMenu.ScoreBoard[0].text += "<color=yellow>";
                        GameMenu.ScoreBoard[1].text += "<color=yellow>";
					    }
					// An empty rank means the player is unranked. The row shows "999." with the
					// local name and a score of 0.
					if (childrenNode.Attributes[0].Value == string.Empty) {
					    GameMenu.ScoreBoard[0].text += "999. " + PlayerPrefs.GetString("UserName") + "\n";
						GameMenu.ScoreBoard[1].text += "0"+"\n";
						} else {
					    GameMenu.ScoreBoard[0].text += childrenNode.Attributes[0].Value + ". " + childrenNode.Attributes[1].Value + "\n";
						GameMenu.ScoreBoard[1].text += childrenNode.Attributes[4].Value + "\n";
                        }
                    if (childrenNode.Attributes[3].Value == "true") {
                        GameMenu.ScoreBoard[0].text += "</color>";
                        GameMenu.ScoreBoard[1].text += "</color>";
                        }
                    i++;
				    // i has already been incremented, so i-1 is this row's index. For example, a
				    // flagged third row gives 2. If no row is flagged, Player keeps its earlier
				    // value.
				    GameMenu.Player = (childrenNode.Attributes[3].Value == "true") ? i-1 : GameMenu.Player;
				    }
                } else {
                        GameMenu.Player = -1;
		    }
		Debug.Log (success);
		Debug.Log (GameMenu.Player);
		});
    }

    public static void ReportScore(int score) {
        // The hash includes the score, so a changed score no longer matches its signature.
        string url = "http://s2.rennonix.example/~leaderboards/score.php?mode=add&id=" + SystemInfo.deviceUniqueIdentifier + "&game=IcyJump&p1=" + score + "&hash=" + sha1.toSha1.Sha1Sum(SystemInfo.deviceUniqueIdentifier + "IcyJump" + score.ToString() + "YOUR_LEADERBOARD_SALT");

		WebRequest.Get (url, (bool success, string output) => {
		});
    }
}
