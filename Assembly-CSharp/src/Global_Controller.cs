using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public enum GameState
{	Menu,Loading,Playing	}

	
	
[NotConvertedAttribute] [NotRenamedAttribute] 
public static class MD5Wrapper
{
	#if !UNITY_WINRT
	[NotRenamedAttribute] 
	public static string Md5Sum(string strToEncrypt)
	{
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		
		// encrypt bytes
		System.Security.Cryptography.MD5CryptoServiceProvider md5 =
			new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		md5.Clear();
		
		// Convert the encrypted bytes back to a string (base 16)
		string hashString = "";
		
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		
		return hashString.PadLeft(32, '0');
	}
	#endif
}

public class Global_Controller : MonoBehaviour {

	public static bool Rate=false;
	public static bool isFacebook;

	// Use this for initialization
	public static bool Instance {get;set;}
	void Awake()
	{

		if(Instance)
		{
			Destroy(this.gameObject);
		}
		else
		{

			Application.targetFrameRate=60;
			PlayingTime=0;
			Replays=0;
			FB_SDK.Init();
			Rate=false;
			MusicOn= PlayerPrefs.GetInt("Music",1)==1?true:false;
			SoundsOn= PlayerPrefs.GetInt("Sound",1)==1?true:false;
			VibrateOn= PlayerPrefs.GetInt("Vibrations",1)==1?true:false;
			Panels= PlayerPrefs.GetInt("Panels",1);
			HelpPanelSlider._Pos=(int)Panels;
	
			Instance=true;
			DontDestroyOnLoad(this);

			if(music==null)
				music=GetComponent<AudioSource>();
			if (music!=null && music.isPlaying==false)
			{
				if(MusicOn)music.Play ();
				music.loop=true;

			}


			if(Application.loadedLevel==2)
				SetState(GameState.Playing);


		}


	}
	private static float PlayingTime;
	
	public static bool CreditsOn;
	public static bool MusicOn;
	public static bool SoundsOn;
	public static bool VibrateOn;
	public static AudioSource music=null;
	
	public static GameState State;
	public static int HighScore;
	public static float Replays=0; //ile razy wlaczymy gre od nowa
	public static float Panels;
	public static Level_Controller Level;
	
	void OnLevelWasLoaded (int level)
	{
		Replays++;
			

		if(Advertisement.banner!=null)
		{
		Advertisement.banner.Refresh();
		Advertisement.banner.Visible=false;
		}
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update()
	{
		if(music!=null)
		{
			if(MusicOn &&music.isPlaying==false) music.Play();
			if(!MusicOn && music.isPlaying==true) music.Stop ();

		}

		switch(State)
		{
#region menu
			case(GameState.Menu):
			{
				
				break;
			}
#endregion
#region playing
			case(GameState.Playing):
			{
				if(Level!=null)
					Level.LocalUpdate();
				PlayingTime+=Time.deltaTime;
				if(PlayingTime>60)
				{
					PlayingTime-=60;
					for(int i=0;i<3;++i)
					{
						Achievements.IncrementAchievement(14+i,1);
					}
				}
			
				break;
			}
#endregion
		}
		
	}
	void FixedUpdate()
	{
		if(State== GameState.Playing)
		{
			Level.LocalFixedUpdate();
		}
	}
	public static void SetState( GameState s)
	{
		State= s;
	}
	
	
	
}
