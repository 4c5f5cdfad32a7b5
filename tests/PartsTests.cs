/*
 * Checks the menu's reusable parts outside their usual paths. Button clicks and sprite states are
 * driven by setting Input's fields directly. A button with Off set is built in code, achievement
 * icons are built from bare game objects over a replaced achievement list, and the MD5 helper is
 * run on a known input.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void APlainButtonClicksOnPressAndReleaseAnOffOneNeverACheckboxAlways()
	{
		StartNamed("Menu");
		// StoreButton opens a URL on click, while SoundButton, a checkbox, toggles sounds off.
		Do("click StoreButton", "click SoundButton");
		Assert.Contains("open url", output.ToString());
		Assert.False(Global_Controller.SoundsOn);
		GameObject go = new GameObject("OffButton");
		go.SetActive(false);
		go.AddComponent<SpriteRenderer>();
		UIButton off = go.AddComponent<UIButton>();
		off.Off = true;
		off.spriteOff = new Sprite { name = "off" };
		off.spriteHover = off.spriteActive = new Sprite { name = "on" };
		bool clicked = false;
		off.onClickButton += sender => clicked = true;
		// The object is activated only after its sprites and handler are set, so whatever the
		// button does on activation sees them. With Off set, a click neither fires the handler nor
		// changes the off sprite.
		go.SetActive(true);
		Do("click OffButton");
		Assert.False(clicked);
		Assert.Equal("off", go.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void ButtonSpritesFollowThePointerAndAPressDraggedOffDoesNotClick()
	{
		StartNamed("Menu");
		SpriteRenderer options = Get<SpriteRenderer>("OptionsButton");
		Assert.Equal("OptionsButton unactive", options.sprite.name);
		Assert.Equal("MusicButton active", Get<SpriteRenderer>("MusicButton").sprite.name);
		// Setting Input.over and the mouse fields by hand steps through one pointer state per
		// frame: hover, then pressed, then moved away before release. That last step must restore
		// the idle sprite and leave the panel closed.
		Input.over = Host.Find("OptionsButton");
		Do("frames 1");
		Assert.Equal("OptionsButton hover", options.sprite.name);
		Input.mouseDown = Input.mouseHeld = true;
		Do("frames 1");
		Assert.Equal("OptionsButton active", options.sprite.name);
		Input.over = null;
		Do("frames 1", "release");
		Assert.Equal("OptionsButton unactive", options.sprite.name);
		Assert.False(Get<Animator>("OptionsPanel").GetBool("Opened"));
	}

	[Fact]
	public void MoreOnShowsItsSecondObject()
	{
		Host.Start("Menu", true);
		// OS1 does not exist before the first frame and is shown during it.
		Assert.Null(Host.Find("OS1"));
		Do("frames 1");
		Assert.NotNull(Host.Find("OS1"));
	}

	[Fact]
	public void AnAchievementIconShowsItsRowGreyedWhenHiddenWithoutProgress()
	{
		Host.Start("Menu", true);
		// The list is replaced before any frame runs, so each icon reads the entry for its ID from
		// this list.
		Achievements._Achievements = new LocalAchievement[] {
			new LocalAchievement { Description = "Catch fish", Progress = 3, MaxProgress = 10 },
			new LocalAchievement { Description = "Secret", Hidden = true, MaxProgress = 5 } };
		AchievementIcon shown = Icon(0), hidden = Icon(1);
		Do("frames 1");
		Assert.Equal("Catch fish", shown.transform.GetChild(0).GetComponent<TextMesh>().text);
		// Progress 3 of 10 gives the count 3/10 and the bar cutoff 0.7, which is 1 minus 3/10. The
		// hidden entry with no progress is tinted to 0.3 red, while the shown one stays at 1.
		Assert.Equal(0.7f, shown.transform.GetChild(1).renderer.material.GetFloat("_Cutoff"), 3);
		Assert.Equal("3/10", shown.transform.GetChild(1).GetChild(0).GetComponent<TextMesh>().text);
		Assert.Equal(1, shown.renderer.material.color.r);
		Assert.Equal(0.3f, hidden.renderer.material.color.r, 3);
	}

	/// <summary>
	/// Builds the child layout the icon reads: Description and Bar under the icon and Count under
	/// Bar, each with the component that holds its text or sprite.
	/// </summary>
	static AchievementIcon Icon(int id)
	{
		GameObject icon = new GameObject("Icon");
		icon.AddComponent<SpriteRenderer>();
		GameObject description = new GameObject("Description"), bar = new GameObject("Bar"), count = new GameObject("Count");
		description.transform.parent = icon.transform;
		bar.transform.parent = icon.transform;
		count.transform.parent = bar.transform;
		description.AddComponent<TextMesh>();
		bar.AddComponent<SpriteRenderer>();
		count.AddComponent<TextMesh>();
		AchievementIcon achievement = icon.AddComponent<AchievementIcon>();
		achievement.ID = id;
		return achievement;
	}

	[Fact]
	public void Md5SumGivesTheHexDigest()
	{
		// The known digest of abc, written in lowercase hex.
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum("abc"));
	}
}
