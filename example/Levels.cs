/*
 * Each call of Build, the engine's build callback, makes a camera and a Global object carrying the
 * game's global behaviours, then the objects of one level. Small helpers make named objects under
 * a parent, buttons with blank sprites and text objects, and the level builders wire these into
 * the scene scripts' fields. Everything is built while the engine is loading, so no Awake runs
 * until the engine wakes the roots after the build. Prefabs are kept out of the roots, so they
 * stay asleep until they are cloned.
 */
using System.Collections.Generic;
using UnityEngine;

// The levels Menu and Main, built in code with the objects that the scripts look up, named after the
// fields that hold them. Prefabs are templates outside the level; art is blank placeholders.
public static class Levels
{
	public static void Build(string level)
	{
		// With the camera at z -10 and x, y 0, world point (0,0) falls at the centre of the
		// screen.
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		GameObject global = new GameObject("Global");
		global.AddComponent<Global_Controller>();
		global.AddComponent<AudioSource>();
		global.AddComponent<Advertisement>();
		global.AddComponent<AdRemoval>();
		// Any name other than Menu builds the Main level.
		if (level == "Menu") MenuLevel();
		else MainLevel();
	}

	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	static T Make<T>(string name, Transform parent) where T : Component, new()
	{
		return Make(name, parent, 0, 0).AddComponent<T>();
	}

	static UIButton Button(string name, bool checkBox)
	{
		UIButton button = Make<SpriteRenderer>(name, null).gameObject.AddComponent<UIButton>();
		button.CheckBox = checkBox;
		// Each state gets its own blank sprite, named after the button and the state.
		button.spriteActive = new Sprite { name = name + " active" };
		button.spriteHover = new Sprite { name = name + " hover" };
		button.spriteUnActive = new Sprite { name = name + " unactive" };
		button.spriteOff = new Sprite { name = name + " off" };
		return button;
	}

	static TextMesh Text(string name, Transform parent)
	{
		TextMesh text = Make<TextMesh>(name, parent);
		text.gameObject.AddComponent<MeshRenderer>();
		return text;
	}

	static void MenuLevel()
	{
		GameMenu menu = Make<GameMenu>("Menu", null);
		menu.PlayButton = Button("PlayButton", false);
		menu.OptionsButton = Button("OptionsButton", false);
		menu.AdsRemovalButton = Button("AdsRemovalButton", false);
		menu.RatingButton = Button("RatingButton", false);
		menu.RankingButton = Button("RankingButton", false);
		menu.CreditsButton = Button("CreditsButton", false);
		menu.MusicButton = Button("MusicButton", true);
		menu.SoundButton = Button("SoundButton", true);
		menu.StoreButton = Button("StoreButton", false);
		menu.VibButton = Button("VibButton", true);
		menu.OptionsBack = Button("OptionsBack", false);
		menu.RankingBack = Button("RankingBack", false);
		menu.OptionsPanel = Make<Animator>("OptionsPanel", null).transform;
		// The slider's stops lie at its knob's local x, scaled to fit the pressable width.
		GameObject slider = Make("HelpSlider", menu.OptionsPanel, 0, -3);
		// The panel is at the origin, so the slider sits at world (0,-3), and the knob's local x
		// of -2.5 lands at world x -1.7 (-2.5 times 0.68).
		slider.transform.localScale = new Vector3(0.68f, 0.68f, 1);
		slider.AddComponent<HelpPanelSlider>();
		Make("Knob", slider.transform, -2.5f, 0);
		menu.RankingPanel = Make<Animator>("RankingPanel", null).transform;
		Text("RankingNames", menu.RankingPanel);
		Text("RankingPoints", menu.RankingPanel);
		menu.creditsStore = Make<Animator>("creditsStore", null).gameObject;
		More_On more = Make<More_On>("More", null);
		more.OS = new Transform[] { Make("OS0", more.transform, 0, 0).transform, Make("OS1", more.transform, 0, 0).transform };
		// Only OS0 stays active, so it alone is among the live objects and can be found by name.
		more.OS[1].gameObject.SetActive(false);
	}

	static void MainLevel()
	{
		Level_Controller level = Make<Level_Controller>("Level", null);
		level.Counter = Text("Counter", null);
		level.MenuAnimator = Make<Animator>("MenuAnimator", null);
		level.Buttons = new UIButton[] { Button("BackButton", false), Button("ReplayButton", false), Button("ShareButton", false) };
		// The popup is a prefab: removed from the roots, it and its child stay out of the level
		// and asleep until cloned.
		level.Text = Engine.Prefab(new GameObject("Text"));
		Text("PopupText", level.Text.transform).text = "+1";
		// The Text behaviour goes on the PopupText child, not on the prefab root.
		level.Text.transform.GetChild(0).gameObject.AddComponent<Text>();

		GameObject player = Make("Player", null, -2, -3);
		player.tag = "Player";
		player.AddComponent<Player_Controller>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();

		Iceberg_Controller icebergs = Make<Iceberg_Controller>("Icebergs", null);
		icebergs.Icebergs = new List<Iceberg>();
		icebergs.Prefabs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			icebergs.Prefabs[i] = Engine.Prefab(new GameObject("Iceberg"));
			// The three templates are alike: each is tagged Ground and has a solid collider, so a
			// raycast can stop on them and a touch sends collision messages.
			icebergs.Prefabs[i].tag = "Ground";
			icebergs.Prefabs[i].AddComponent<Iceberg>();
			icebergs.Prefabs[i].AddComponent<Collider2D>();
		}

		Transform fishes = Make<Fish_Controller>("Fishes", null).transform;
		for (int i = 1; i <= 4; i++)
		{
			// Fish 1 to 4 sit at x 2, 4, 6 and 8 and y -4.5, under the Fishes object at the
			// origin.
			GameObject fish = Make("Fish" + i, fishes, 2 * i, -4.5f);
			fish.AddComponent<Fish>();
			Animator animator = fish.AddComponent<Animator>();
			animator.state = "Fish_Idle";
			// From Fish_Idle, the Jump trigger leads to Fish and the Whale trigger to Whale; any
			// other trigger leaves the state unchanged.
			animator.transitions["Fish_Idle/Jump"] = "Fish";
			animator.transitions["Fish_Idle/Whale"] = "Whale";
			fish.AddComponent<Collider2D>().isTrigger = true;
		}

		Background_Controller background = Make<Background_Controller>("Background", null);
		background.Parallax = new Transform[] { Make("Parallax1", null, 0, 0).transform, Make("Parallax2", null, 0, 0).transform };
		background.Cloud_Container = Make("Cloud_Container", null, 0, 3).transform;
		Make("Cloud1", background.Cloud_Container, 0, 0);
		// The container is at y 3, so the clouds lie at world (0,3) and (6,4).
		Make("Cloud2", background.Cloud_Container, 6, 1);

		Transform help = Make<HelpPanels>("HelpPanels", null).transform;
		Make<SpriteRenderer>("HelpJump", help);
		Make<SpriteRenderer>("HelpDive", help);

		GameObject water = Make("Water", null, 0, -5.5f);
		water.tag = "Finish";
		// The water is a trigger, so touching it sends trigger messages rather than collision
		// messages.
		water.AddComponent<Collider2D>().isTrigger = true;
	}
}
