/*
 * Drives the main menu. Button events open the options and ranking panels, toggle music, sound and
 * vibration, and start play. A shared MenuOpened value and MenuDisabled gate these events. Until a
 * player name is stored, OnGUI covers the screen with a name prompt and disables the menu. Once a
 * name is entered, the prompt registers the name with the leaderboard server. Update handles
 * touch-drag scrolling with inertia for the score list. Ranking.GetScoreList fills the static
 * ScoreBoard text meshes.
 */
using UnityEngine;


public class GameMenu : MonoBehaviour {

    public UIButton PlayButton;
    public UIButton OptionsButton;
    public UIButton AdsRemovalButton;
    public UIButton RatingButton;
    public UIButton RankingButton;
    public UIButton CreditsButton;
    public UIButton MusicButton;
    public UIButton SoundButton;
    public UIButton StoreButton;
    public UIButton VibButton;
    public UIButton OptionsBack;
    public UIButton RankingBack;

    public Transform OptionsPanel;
    public Transform RankingPanel;


    public GameObject creditsStore;

    public GUIStyle LabelStyle;
    public GUIStyle InputStyle;
    public GUIStyle ButtonStyle;

    public GUIStyle LeaderboardStyle;
    public GUIStyle LeaderboardPlayerStyle;

    public GUIStyle Empty;


    private Animator creditsStoreAnim;
    private Texture2D Black;

    /// <summary>
    /// 0 means no panel is open, 1 means options and 3 means ranking. Play, rating, ad removal and
    /// ranking respond only at 0.
    /// </summary>
    public int MenuOpened;
    /// <summary>
    /// OnGUI sets this every GUI pass: true while PlayerPrefs holds no "UserName", false otherwise.
    /// </summary>
    private bool MenuDisabled;
    private bool Drag;

    private string userName;
    

    //Leaderboards
    public static TextMesh[] ScoreBoard;
    /// <summary>
    /// Row index of the player's own entry in the last list fetched, or -1 after a failed fetch.
    /// </summary>
    public static int Player;
    public static TextMesh Scores;

    /// <summary>
    /// The scroll region sits in GUI coordinates, with y measured down from the top of the screen.
    /// Update converts mouse positions to match.
    /// </summary>
    Rect ScoreBounds, InScoreBounds;
    Vector2 ScorePos, ScoreForce;
    Vector3 startMousePos;
    float RankingX;

    // Use this for initialization
	void Start () {
		ScoreBoard = RankingPanel.GetComponentsInChildren<TextMesh>();
		// Puts the first two text renderers on the "Foreground" layer at order 3 so they draw
		// above the panel art.
		RankingPanel.GetComponentsInChildren<MeshRenderer>()[0].sortingLayerName = "Foreground";
		RankingPanel.GetComponentsInChildren<MeshRenderer>()[0].sortingOrder = 3;
		RankingPanel.GetComponentsInChildren<MeshRenderer>()[1].sortingLayerName = "Foreground";
		RankingPanel.GetComponentsInChildren<MeshRenderer>()[1].sortingOrder = 3;
		
        userName = string.Empty;

        // A 1×1 black texture at half alpha, stretched over the screen behind the name prompt.
        Black = new Texture2D(1, 1);
        Black.SetPixel(0, 0, new Color(0, 0, 0, 0.5f));
        Black.Apply();




        RankingButton.onClickButton += RankingButton_onClickButton;
        RankingBack.onClickButton += RankingBack_onClickButton;

        PlayButton.onClickButton += PlayButton_onClickButton;
        MusicButton.onClickButton += MusicButton_onClickButton;
        SoundButton.onClickButton += SoundButton_onClickButton;
        StoreButton.onClickButton += StoreButton_onClickButton;
        CreditsButton.onClickButton += CreditsButton_onClickButton;
        OptionsButton.onClickButton += OptionsButton_onClickButton;
        VibButton.onClickButton += VibButton_onClickButton;
        OptionsBack.onClickButton += OptionsBack_onClickButton;

        AdsRemovalButton.onClickButton += AdsRemovalButton_onClickButton;
        RatingButton.onClickButton += RatingButton_onClickButton;

        creditsStoreAnim = creditsStore.GetComponent<Animator>();

        MusicButton.SetSprite(Global_Controller.MusicOn);
        SoundButton.SetSprite(Global_Controller.SoundsOn);
        VibButton.SetSprite(Global_Controller.VibrateOn);


        // The list area's x and y come from world points turned into screen pixels. Height is
        // flipped to top-down by subtracting from Screen.height, and the box is fixed at 350×305
        // pixels.
        ScoreBounds = new Rect(Camera.main.WorldToScreenPoint(new Vector3(-6f, 1.57f)).x, Screen.height - Camera.main.WorldToScreenPoint(new Vector3(-5.77f, 1.7f)).y, 350, 305);
        ScoreForce = new Vector2();




        Debug.Log ("http://s2.rennonix.example/~leaderboards/nick.php?mode=set&id="+SystemInfo.deviceUniqueIdentifier+"&nick="+WWW.EscapeURL(PlayerPrefs.GetString("UserName","Anonymous"))+"&hash="+sha1.toSha1.Sha1Sum(SystemInfo.deviceUniqueIdentifier+PlayerPrefs.GetString("UserName","Anonymous")+"YOUR_LEADERBOARD_SALT"));
		// Registers the stored name, or "Anonymous", for this device on each menu start. The hash
		// covers device id, name and salt so the server can check the pair. The reply is only
		// logged.
		WebRequest.Get ("http://s2.rennonix.example/~leaderboards/nick.php?mode=set&id="+SystemInfo.deviceUniqueIdentifier+"&nick="+WWW.EscapeURL(PlayerPrefs.GetString("UserName","Anonymous"))+"&hash="+sha1.toSha1.Sha1Sum(SystemInfo.deviceUniqueIdentifier+PlayerPrefs.GetString("UserName","Anonymous")+"YOUR_LEADERBOARD_SALT"), (bool success, string output) => {
			Debug.Log (output);
		});



	}

	void OnGUI () {
		
		// Lays the GUI out on a fixed 832×499 canvas and scales it to the screen. For example, a
		// 1664×998 screen gets a scale of 2 on both axes.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 832, (float)Screen.height / 499, 1));

        if (PlayerPrefs.GetString("UserName", string.Empty) == string.Empty) {
            MenuDisabled = true;

            GUI.DrawTexture(new Rect(0, 0, 832, 499), Black);
            GUI.Label(new Rect(300, 200, 287, 100), "Please enter your name:", LabelStyle);
            userName = GUI.TextField(new Rect(230, 250, 287, 60), userName, InputStyle);
            // The confirm button has no text; its look comes entirely from ButtonStyle.
            if (GUI.Button(new Rect(580, 250, 90, 60), string.Empty, ButtonStyle))
            {
                // An empty field is ignored, so the prompt stays up until a name is entered. Once
                // saved, the next GUI pass sees the name and re-enables the menu.
                if (userName != string.Empty)
                {
                    PlayerPrefs.SetString("UserName", userName);
	                WebRequest.Get ("http://s2.rennonix.example/~leaderboards/nick.php?mode=set&id="+SystemInfo.deviceUniqueIdentifier+"&nick="+WWW.EscapeURL(userName)+"&hash="+sha1.toSha1.Sha1Sum(SystemInfo.deviceUniqueIdentifier+PlayerPrefs.GetString("UserName","Anonymous")+"YOUR_LEADERBOARD_SALT"), (bool success, string output) => {
		                Debug.Log (output);
	                });                
	            }
            }
        }
        else {
            MenuDisabled = false;
        }
    }
    
    void RankingBack_onClickButton(GameObject sender) {
        RankingPanel.GetComponent<Animator>().SetBool("Opened", false);
        MenuOpened = 0;
    }
    
    void RankingButton_onClickButton(GameObject sender) {
        // Opening the ranking starts a fresh fetch and closes the options panel first, so only one
        // panel is open.
        if (!Global_Controller.CreditsOn && !MenuDisabled && MenuOpened == 0) {
            Ranking.GetScoreList();
            OptionsPanel.GetComponent<Animator>().SetBool("Opened", false);
            RankingPanel.GetComponent<Animator>().SetBool("Opened", true);
            MenuOpened = 3;
        }
    }

    void RatingButton_onClickButton(GameObject sender) {
        if (!MenuDisabled && MenuOpened == 0) {
            RatingReminder.Rate(Reign.MessageBoxResult.Ok);
        }
    }

    void AdsRemovalButton_onClickButton(GameObject sender) {
        if (!MenuDisabled && MenuOpened == 0) {
            AdRemoval.RemoveAds();
        }

    }

    void OptionsBack_onClickButton(GameObject sender) {
        OptionsPanel.GetComponent<Animator>().SetBool("Opened", false);
        MenuOpened = 0;
    }

    void VibButton_onClickButton(GameObject sender) {
        Global_Controller.VibrateOn = !Global_Controller.VibrateOn;
        VibButton.SetSprite(Global_Controller.VibrateOn);
        PlayerPrefs.SetInt("Vibrations", (Global_Controller.VibrateOn) ? 1 : 0);
            
        
    }

    void OptionsButton_onClickButton(GameObject sender) {
        if (!Global_Controller.CreditsOn && !MenuDisabled) {
            OptionsPanel.GetComponent<Animator>().SetBool("Opened", true);
            RankingPanel.GetComponent<Animator>().SetBool("Opened", false);
            MenuOpened = 1;
        }
    }

    void SoundButton_onClickButton(GameObject sender) {
        Global_Controller.SoundsOn = !Global_Controller.SoundsOn;
        SoundButton.SetSprite(Global_Controller.SoundsOn);
        PlayerPrefs.SetInt("Sound", (Global_Controller.SoundsOn) ? 1 : 0);
    }

    void CreditsButton_onClickButton(GameObject sender) {
        if (!MenuDisabled) {
            // Flips the credits animator's "Active" flag and the global CreditsOn together so they
            // stay in step. Options, ranking and play are blocked while credits show.
            creditsStoreAnim.SetBool("Active", !creditsStoreAnim.GetBool("Active"));
            Global_Controller.CreditsOn = !Global_Controller.CreditsOn;
        }
    }

    void StoreButton_onClickButton(GameObject sender) {
        if (!MenuDisabled) {
            Application.OpenURL("https://play.google.com/store/search?q=rennonix");
            
        }
    }
    
    void LogoButton_onClickButton(GameObject sender) {
        Application.OpenURL("https://www.facebook.com/RennonixGames?fref=ts");
    }

    void MusicButton_onClickButton(GameObject sender) {
        Global_Controller.MusicOn = !Global_Controller.MusicOn;
        MusicButton.SetSprite(Global_Controller.MusicOn);
        PlayerPrefs.SetInt("Music", (Global_Controller.MusicOn) ? 1 : 0);
    }

    void PlayButton_onClickButton(GameObject sender) {
        if (!Global_Controller.CreditsOn && MenuOpened == 0 && !MenuDisabled) {
            Global_Controller.SetState(GameState.Playing);
            // "NextAd" defaults to 5 when unset. Only a stored 0 is changed, reset to 2, before
            // the game scene loads.
            if (PlayerPrefs.GetInt("NextAd", 5) == 0) {
                PlayerPrefs.SetInt("NextAd", 2);
            }
                Application.LoadLevel("Main");
        }
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)) {
            // Mouse y counts up from the bottom, so it is tested against Screen.height minus the
            // top-down rectangle edges. A press outside the box cancels dragging.
            if (Input.mousePosition.x >= ScoreBounds.xMin && Input.mousePosition.x <= ScoreBounds.xMax &&
                Input.mousePosition.y <= Screen.height - ScoreBounds.yMin && Input.mousePosition.y >= Screen.height - ScoreBounds.yMax) {
                startMousePos = Input.mousePosition;
                Drag     = true;
            }
            else { Drag = false; }
            }
        if (Drag) {
            if (Input.GetMouseButton(0)) {
                // Only vertical movement scrolls. Each frame adds the change since the last frame,
                // then moves the reference point on.
                ScorePos += new Vector2(0, Input.mousePosition.y - startMousePos.y);
                startMousePos = Input.mousePosition;
            }
            if (Input.GetMouseButtonUp(0)) {
                // On release, the last movement becomes the fling speed, which keeps scrolling the
                // list after the finger lifts.
                ScoreForce = Input.mousePosition - startMousePos;
            }
        }
        ScorePos += ScoreForce;
        // The fling decays by 10% per frame. For example, 10 pixels becomes 9, then 8.1, and so
        // on.
        ScoreForce *= 0.9f;

        // Clamps the scroll to 0 through 600 minus the box height, which is 295. Hitting either
        // end also resets x to 0.
        if (ScorePos.y < 0){ ScorePos = Vector2.zero; }
        if (ScorePos.y > 600 - ScoreBounds.height){ ScorePos = new Vector2(0, 600 - ScoreBounds.height); }

	    if(Input.GetKeyUp(KeyCode.Escape))
	    {
	        Application.Quit();
	    }

	}
}
