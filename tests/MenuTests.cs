/*
 * Drives the menu level through the example host with clicks on named buttons, presses at screen
 * points, typed text and frames. It then checks saved settings, panel animator flags, opened URLs
 * and the score server's state. Most tests begin with StartNamed, so a name is already saved
 * before the menu loads. The first test begins with no name, to see the prompt refuse an empty one
 * and register a typed one.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartAsksForANameRefusesAnEmptyOneAndRegistersIt()
	{
		Host.Start("Menu", true);
		// With no name saved and nothing typed, the press at 625 219 must not store a name. The
		// menu buttons clicked while the prompt is up must not open a panel, start play or open a
		// URL.
		Do("frames 2", "show", "press 625 219", "release", "click PlayButton", "click OptionsButton", "click RankingButton", "click CreditsButton", "click StoreButton");
		Assert.Contains("label: Please enter your name:", output.ToString());
		Assert.Equal("", PlayerPrefs.GetString("UserName"));
		Assert.StartsWith("level Menu", Host.Show());
		Assert.False(Get<Animator>("OptionsPanel").GetBool("Opened") || Get<Animator>("RankingPanel").GetBool("Opened"));
		Assert.False(Get<Animator>("creditsStore").GetBool("Active"));
		Assert.DoesNotContain("open url", output.ToString());
		// Typing Ann and pressing the same point stores the name and sends it to the server under
		// this device's identifier.
		Do("type Ann", "press 625 219", "release", "frames 1");
		Assert.Equal("Ann", PlayerPrefs.GetString("UserName"));
		Assert.Equal("Ann", Host.server.nicks[SystemInfo.deviceUniqueIdentifier]);
		// The server's names are cleared and the menu is restarted with the name saved. This
		// checks that the menu sends the saved name again within two frames of starting.
		Host.server.nicks.Clear();
		Host.Start("Menu", false);
		Do("frames 2");
		Assert.Equal("Ann", Host.server.nicks[SystemInfo.deviceUniqueIdentifier]);
	}

	[Fact]
	public void OptionsAndRankingOpenCloseAndBlockEachOther()
	{
		StartNamed("Menu");
		Animator options = Get<Animator>("OptionsPanel"), ranking = Get<Animator>("RankingPanel");
		// Options opens first, so the Ranking click that follows must be ignored while it is open;
		// Ranking opens only after OptionsBack.
		Do("click OptionsButton", "click RankingButton");
		Assert.True(options.GetBool("Opened"));
		Assert.False(ranking.GetBool("Opened"));
		Do("click OptionsBack", "click RankingButton");
		Assert.False(options.GetBool("Opened"));
		Assert.True(ranking.GetBool("Opened"));
		Do("click RankingBack");
		Assert.False(ranking.GetBool("Opened"));
	}

	[Fact]
	public void CreditsToggleAndBlockPlayOptionsAndRanking()
	{
		StartNamed("Menu");
		Animator credits = Get<Animator>("creditsStore");
		// While credits are active, the Play, Options and Ranking clicks are ignored: the level
		// stays Menu and no panel opens.
		Do("click CreditsButton", "click PlayButton", "click OptionsButton", "click RankingButton", "frames 1");
		Assert.True(credits.GetBool("Active"));
		Assert.StartsWith("level Menu", Host.Show());
		Assert.False(Get<Animator>("OptionsPanel").GetBool("Opened") || Get<Animator>("RankingPanel").GetBool("Opened"));
		Do("click CreditsButton");
		Assert.False(credits.GetBool("Active"));
	}

	[Fact]
	public void StoreAndRateOpenTheirPagesEscapeQuitsPlayStartsARun()
	{
		StartNamed("Menu");
		// Escape comes before Play, yet the run still starts, because Quit in this host only
		// prints.
		Do("click StoreButton", "click RatingButton", "key escape", "frames 1", "click PlayButton", "frames 1");
		Assert.Contains("open url: https://play.google.com/store/search?q=rennonix", output.ToString());
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=pl.rennonix.icyjump", output.ToString());
		Assert.Contains("quit", output.ToString());
		Assert.Equal(GameState.Playing, Global_Controller.State);
		Assert.StartsWith("level Main", Host.Show());
	}

	[Fact]
	public void SettingsAreSavedShownAndMusicFollows()
	{
		StartNamed("Menu");
		Do("click MusicButton", "click SoundButton", "click VibButton", "frames 1");
		// Each click turns off a setting that starts on, and the sum checks all three stored
		// values at once.
		Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound") + PlayerPrefs.GetInt("Vibrations"));
		Assert.Equal("VibButton unactive", Get<SpriteRenderer>("VibButton").sprite.name);
		Assert.False(Global_Controller.music.isPlaying);
		Do("click MusicButton", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal("MusicButton active", Get<SpriteRenderer>("MusicButton").sprite.name);
		Assert.True(Global_Controller.music.isPlaying);
	}

	[Fact]
	public void HelpSliderSavesTheNearestStopAndTheKnobSettlesThere()
	{
		StartNamed("Menu");
		// Dragging from x 556 to 340 and releasing saves stop 1, and within 30 frames the knob
		// rests at x -2.5. A press at 556 alone then saves stop 4, at x 4.13.
		Do("press 556 100", "press 340 100", "release", "frames 30");
		Assert.Equal(1, PlayerPrefs.GetInt("Panels"));
		Assert.Equal(-2.5f, Get<Transform>("Knob").localPosition.x, 3);
		Do("press 556 100", "release", "frames 30");
		Assert.Equal(4, PlayerPrefs.GetInt("Panels"));
		Assert.Equal(4.13f, Get<Transform>("Knob").localPosition.x, 3);
	}

	[Fact]
	public void RankingShowsTheListBestFirstWithTheOwnRowInYellow()
	{
		Host.Start("Menu", true);
		// Each pass saves one name, restarts the menu, sets a device identifier and reports one
		// score. The scores are reported in an order unlike the ranking's, so the shown list must
		// be sorted by points.
		string[] names = { "Ann", "Cid", "Bob" };
		int[] points = { 10, 30, 20 };
		for (int i = 0; i < 3; i++)
		{
			PlayerPrefs.SetString("UserName", names[i]);
			Host.Start("Menu", false);
			SystemInfo.deviceUniqueIdentifier = names[i] + "-device";
			Do("frames 1");
			Ranking.ReportScore(points[i]);
			Do("frames 1");
		}
		Do("click RankingButton", "frames 1");
		// The identifier left set is Bob-device, the last one registered, so Bob's row is the one
		// wrapped in yellow.
		Assert.Equal("1. Cid\n<color=yellow>2. Bob\n</color>3. Ann\n", Get<TextMesh>("RankingNames").text);
		Assert.Equal("30\n<color=yellow>20\n</color>10\n", Get<TextMesh>("RankingPoints").text);
		// Player is the zero-based index of the device's own row: Bob, with 20 points, comes
		// second after Cid's 30.
		Assert.Equal(1, GameMenu.Player);
	}

	[Fact]
	public void RankingWithoutOwnScoreShows999AndWithTheServerDownNothing()
	{
		StartNamed("Menu");
		Do("click RankingButton", "frames 1");
		// With no score of its own on the server, the device's row is shown alone, at place 999
		// with 0 points.
		Assert.Equal("<color=yellow>999. Ann\n</color>", Get<TextMesh>("RankingNames").text);
		Assert.Equal("<color=yellow>0\n</color>", Get<TextMesh>("RankingPoints").text);
		StartNamed("Menu");
		// With the server stopped, the ranking stays empty and Player is -1, yet RankingBack still
		// closes the panel.
		Host.server.Stop();
		Do("click RankingButton", "frames 1", "click RankingBack");
		Assert.Equal("", Get<TextMesh>("RankingNames").text);
		Assert.Equal(-1, GameMenu.Player);
		Assert.False(Get<Animator>("RankingPanel").GetBool("Opened"));
	}
}
