/*
 * Tests start-up: saved settings are written after one start and read by the next, the global
 * object persists across scene loads, and the main scene plays directly.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
	[Fact]
	public void SavedSettingsLoadAndMusicPlaysOnlyWhenOn()
	{
		Host.Start("Menu", true);
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("Vibrations", 0);
		PlayerPrefs.SetInt("Panels", 3);
		Host.Start("Menu", false);
		Assert.False(Global_Controller.MusicOn || Global_Controller.SoundsOn || Global_Controller.VibrateOn);
		Assert.Equal(3, Global_Controller.Panels);
		// The help slider position follows the saved panel count.
		Assert.Equal(3, HelpPanelSlider._Pos);
		Assert.False(Global_Controller.music.isPlaying);
		PlayerPrefs.SetInt("Music", 1);
		Host.Start("Menu", false);
		Assert.True(Global_Controller.music.isPlaying);
	}

	[Fact]
	public void TheGlobalObjectSurvivesLevelsAndStaysOne()
	{
		StartNamed("Menu");
		GameObject global = Host.Find("Global");
		Do("click PlayButton", "frames 1");
		Assert.StartsWith("level Main", Host.Show());
		Assert.Same(global, Host.Find("Global"));
		// Scans every live object, so a second Global created by the level load would fail the
		// test.
		Assert.Single(Engine.Objects(), go => go.name == "Global");
		// Entering the level from Play counts as one replay.
		Assert.Equal(1, Global_Controller.Replays);
	}

	[Fact]
	public void StartedOnMainTheGamePlays()
	{
		Host.Start("Main", true);
		Do("frames 1", "show");
		Assert.Equal(GameState.Playing, Global_Controller.State);
		Assert.Contains("Counter: 0 / 0", output.ToString());
	}
}
