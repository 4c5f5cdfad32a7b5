/*
 * Runs one level: the other controllers register in its static fields during their Start, and
 * Global_Controller calls LocalUpdate each frame and LocalFixedUpdate each physics step while
 * playing. LocalUpdate turns the player's motion into one scroll speed shared by icebergs,
 * background and fish. Finish ends the run and saves and reports a new best score.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level_Controller : MonoBehaviour {

	public static Background_Controller Background;
	public static Player_Controller Player;
	public static Fish_Controller Fish;
	public static Iceberg_Controller Iceberg;
	public TextMesh Counter;
	public Animator MenuAnimator;
	public UIButton[] Buttons;
	public float ParallaxSpeed;
	public static bool Paused=false;
	 
	public bool Finished=false;
	public bool FacebookLogin=false;
	/// <summary>
	/// Points and Icebergs start at -2, so 2 points must be added before they reach 0; the counter
	/// shows negatives as 0.
	/// </summary>
	public float Points=-2;
	public float Highscore=0;
	public float Icebergs=-2;
	// Use this for initialization
	void Start () 
	{
		Paused=false;
		Finished=false;
		FacebookLogin=false;
		Global_Controller.Level=this;
		Buttons[0].onClickButton+=onBackClick;
		Buttons[1].onClickButton+=onReplayClick;
		Buttons[2].onClickButton+=onShareClick;
		Points=-2;
		Icebergs=-2;
		Highscore=PlayerPrefs.GetFloat("Score");
		// BigAd counts level starts down from 5. Starts reading 5, 4, 3, 2 and 1 only decrement
		// it, and the start reading 0 shows the interstitial and resets to 5, so the ad appears on
		// every sixth start.
		if(PlayerPrefs.GetInt("BigAd",5)==0)
		{
			Debug.Log ("bigad");
			Advertisement.ShowAd ();
			PlayerPrefs.SetInt("BigAd",5); // resetujemy 
		}
		else
		{
			PlayerPrefs.SetInt("BigAd",PlayerPrefs.GetInt("BigAd",5)-1);
		}

	}
	
	void Awake() 
	{

	}
	public GameObject Text;
	public void AddPoints(int n)
	{
		Points+=n;
		Icebergs+=n;
		// These checks repeat rather than fire once: past 20, every later call increments
		// achievement 5 again, and past 200 all four are incremented on each call.
		if(Icebergs>20)
		{
			Achievements.IncrementAchievement(5,1);
		}
		if(Icebergs>50)
		{
			Achievements.IncrementAchievement(6,1);
		}
		if(Icebergs>100)
		{
			Achievements.IncrementAchievement(7,1);
		}
		if(Icebergs>200)
		{
			Achievements.IncrementAchievement(8,1);
		}
	}
	public void SpawnText()
	{
		Instantiate(Text,Player.transform.position+new Vector3(0,1,-2),Quaternion.identity);
	}
	void onBackClick(GameObject sender)
	{
		Application.LoadLevel("Menu");
	}
	public static void SetPause(bool p)
	{
		Paused=p;
		// A timeScale of 0 halts physics steps and scaled time until SetPause(false) restores 1.
		Time.timeScale=p?0:1;
		Debug.Log ("Paused: "+p);
	}
	void onReplayClick(GameObject sender)
	{
		Global_Controller.Replays++;
		// Replays is also incremented in Global_Controller.OnLevelWasLoaded, which runs after the
		// reload below.
		if(Global_Controller.Replays>5)
		{
			Achievements.IncrementAchievement(10,1);
		}
		if(Global_Controller.Replays>10)
		{
			Achievements.IncrementAchievement(11,1);
		}
		if(Global_Controller.Replays>20)
		{
			Achievements.IncrementAchievement(12,1);
		}
		Application.LoadLevel(Application.loadedLevel);
	}
	void onShareClick(GameObject sender)
	{
		// Without a login, FB_SDK.FB_Login is started instead, and Finish(true) runs only when
		// already logged in.
		if(FB.IsLoggedIn) Finish(true);
		else FB_SDK.FB_Login(true);
	}
	
	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
	}
	/// <summary>
	/// share true means a share request: no pause menu, no saved score, always reports and posts the
	/// share.
	/// </summary>
	public void Finish(bool share=false)
	{
		if(Advertisement.banner!=null)
		{
			
			Advertisement.banner.Visible=true;
			
		}
		Finished=true;
		if(!share)
			MenuAnimator.Play("MenuLevelPause");
		if(Points>PlayerPrefs.GetFloat("Score") || share)
		{
			Ranking.ReportScore((int)Points);
			if(!share)
				PlayerPrefs.SetFloat("Score",Points);
			if(FB.IsLoggedIn)
			{
				if(share) FB_SDK.FB_Share("https://www.facebook.com/apps/application.php?id=YOUR_FACEBOOK_APP_ID", "New score!", "I've scored "+Points.ToString()+" points in Icy Jump! Can you beat me?");
				// On a normal finish with a new best, the score was just stored, so this check
				// passes and the score is posted; on share it posts only if Points reaches the
				// stored best.
				if(Points>=PlayerPrefs.GetFloat("Score"))
				{
					Dictionary<string,string> data= new Dictionary<string,string>();data.Add  ("score",Points.ToString());
					FB.API("/me/scores",Facebook.HttpMethod.POST, null, data);
				}
			}
		}
	}
	
	public void LocalUpdate()
	{
		if(!Paused)
		{
			// Velocity 9 with Slide 0 gives 0.3 scroll units per frame for every scroller.
			ParallaxSpeed=(Player.Velocity+Player.Slide)/30;
			if(Iceberg!=null)Iceberg.LocalUpdate(ParallaxSpeed);
			if(Background!=null)Background.LocalUpdate(ParallaxSpeed);
			if(Fish!=null)Fish.LocalUpdate (ParallaxSpeed);
			if(Points>Highscore)Highscore=Points;
			Counter.text=((Points>0?Points:0).ToString()+ " / "+Highscore.ToString());
			if(Input.GetKeyDown("escape"))
			{
				Application.LoadLevel("Menu");
			}
		}
	}
	public void LocalFixedUpdate()
	{
		if(!Paused)
		if(Player!=null) Player.LocalUpdate();
	}
}
