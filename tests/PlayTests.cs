/*
 * Plays the main level under the example host. It checks the player's physics, scoring, scrolling,
 * help panels and game over against numbers worked out from a frame of 1/60 s. A hit names the
 * object the player touches. LandAndJump comes first wherever the icebergs must scroll.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void JumpThrustStopsAtItsCapAndTheSecondJumpIsWeaker()
	{
		Host.Start("Main", true);
		Do("frames 1", "hit Iceberg(Clone)", "press 700 300");
		Rigidbody2D body = Get<Rigidbody2D>("Player");
		Assert.True(Get<AudioSource>("Player").isPlaying);
		Assert.True(Get<Animator>("Player").GetBool("Fly"));
		Do("frames 10");
		// After ten frames of thrust the upward speed is above 9 but at most one frame's thrust,
		// 200 / 60, beyond it, so the cap has stopped the climb.
		Assert.InRange(body.velocity.y, 9.01f, 9 + 200 / 60f);
		Do("release", "press 100 300", "frames 40", "release");
		float low = body.velocity.y;
		Assert.True(low < 0);
		Do("press 700 300");
		// The second jump pushes with two thirds of the first thrust: one frame adds 200 × 2/3 /
		// 60, about 2.22, to the falling speed.
		Assert.Equal(low + 200 * 2 / 3f / 60, body.velocity.y, 3);
		Do("frames 10", "release");
		// This jump's cap is 4.5, half the first one, overshot by at most one frame of the weaker
		// thrust.
		Assert.InRange(body.velocity.y, 4.51f, 4.5f + 200 * 2 / 3f / 60);
		float capped = body.velocity.y;
		Do("press 700 300", "frames 10");
		// A third press adds nothing, and the speed stays exactly where the second jump left it.
		Assert.Equal(capped, body.velocity.y);
	}

	[Fact]
	public void LandingTurnsSpeedIntoSlideAndGivesJumpsAgainAHigherIcebergLifts()
	{
		Host.Start("Main", true);
		LandAndJump();
		Player_Controller player = Get<Player_Controller>("Player");
		Do("hit Iceberg(Clone)");
		// On landing the slide becomes 10 × 2/3 ≈ 6.67, while Velocity and the vertical speed drop
		// to 0.
		Assert.Equal(10 * 2 / 3f, player.Slide, 3);
		Assert.Equal(0, player.Velocity);
		Assert.Equal(0, Get<Rigidbody2D>("Player").velocity.y);
		Do("press 700 300");
		// A press right after landing gives one frame of full thrust, 200 / 60 ≈ 3.33, which shows
		// the jumps are restored.
		Assert.Equal(200 / 60f, Get<Rigidbody2D>("Player").velocity.y, 3);
		player.transform.position = new Vector3(-2, -6);
		// From y -6, an iceberg hit lifts the player to -4.
		Do("hit Iceberg(Clone)");
		Assert.Equal(-4, player.transform.position.y, 3);
	}

	[Fact]
	public void PassedIcebergsScoreAfterTheFirstTwoAndTheCounterNeverShowsBelowZero()
	{
		Host.Start("Main", true);
		LandAndJump();
		// Points are -1 after the first landing and jump, and the counter shows that as 0.
		Assert.Equal(-1, Global_Controller.Level.Points);
		Assert.Equal("0 / 0", Get<TextMesh>("Counter").text);
		PlayUntilPoints(1);
		Do("frames 1");
		Assert.Equal("1 / 1", Get<TextMesh>("Counter").text);
	}

	[Fact]
	public void AJumpingFishCaughtScoresWithAShortPopup()
	{
		Host.Start("Main", true);
		Do("frames 100", "hit Fish1");
		// Without a landing, points stay at -2 even after the fish is hit, and every fish is still
		// idle at first.
		Assert.Equal(-2, Global_Controller.Level.Points);
		Assert.All(Get<Transform>("Fishes").GetComponentsInChildren<Animator>(), fish => Assert.True(fish.GetCurrentAnimatorStateInfo(0).IsName("Fish_Idle")));
		Animator jumping = null;
		// Waits up to 600 frames for a fish to enter its jumping state, then hits that fish.
		for (int i = 0; i < 600 && jumping == null; i++)
		{
			Do("frames 1");
			foreach (Animator fish in Get<Transform>("Fishes").GetComponentsInChildren<Animator>())
				if (fish.GetCurrentAnimatorStateInfo(0).IsName("Fish")) jumping = fish;
		}
		Do("hit " + jumping.name, "frames 20");
		// The catch adds one point, from -2 to -1, and its popup is gone within another 10 frames.
		Assert.Equal(-1, Global_Controller.Level.Points);
		Assert.NotNull(Host.Find("PopupText"));
		Do("frames 10");
		Assert.Null(Host.Find("PopupText"));
	}

	[Fact]
	public void BackgroundAndCloudsScrollFasterWithSpeedAndWrap()
	{
		Host.Start("Main", true);
		Transform layer = Get<Transform>("Parallax2"), cloud = Get<Transform>("Cloud1");
		Do("frames 1");
		// At rest the layer moves 1.5 units a second, so one frame takes it to -1.5 / 60 = -0.025,
		// and the cloud is at -0.04.
		Assert.Equal(-1.5f / 60, layer.localPosition.x, 4);
		Assert.Equal(-0.04f, cloud.position.x, 4);
		LandAndJump();
		float x = layer.localPosition.x;
		Do("frames 1");
		// Once the player is moving, the layer shifts more than 0.3 units in a frame.
		Assert.True(layer.localPosition.x - x < -0.3f);
		layer.localPosition = new Vector3(-41, 0);
		cloud.position = new Vector3(-9, 3);
		Do("frames 1");
		// Past its left limit the layer jumps right by 32.768, and the cloud by 3 × 5 × 832 / 499
		// ≈ 25.01, both measured from the positions set above.
		Assert.Equal(-41 + 32.768f, layer.localPosition.x, 3);
		Assert.Equal(-9 + 3 * 5 * 832 / 499f, cloud.position.x, 3);
	}

	[Fact]
	public void HelpPanelsFadeAfterTheirTimeAndEscapeReturnsToMenu()
	{
		Host.Start("Main", true);
		Material help = Get<SpriteRenderer>("HelpJump").material;
		Do("frames 175");
		// The help panel stays fully opaque through 175 frames, about 2.9 s, and has begun to fade
		// ten frames later.
		Assert.Equal(1, help.color.a);
		Do("frames 10");
		Assert.True(help.color.a < 1);
		Do("key escape", "frames 1");
		Assert.StartsWith("level Menu", Host.Show());
	}

	[Fact]
	public void GameOverSavesAndReportsANewBestOnce()
	{
		Host.Start("Main", true);
		LandAndJump();
		PlayUntilPoints(2);
		// Hitting the water with 2 points on a fresh device vibrates, logs the score, shows the
		// banner and pauses the menu. It also saves 2 as the best and sends 2 to the server.
		Do("hit Water", "frames 1");
		Assert.Contains("vibrate", output.ToString());
		Assert.Contains("analytics: Score 2", output.ToString());
		Assert.Contains("banner: shown", output.ToString());
		Assert.True(Get<Animator>("MenuAnimator").GetCurrentAnimatorStateInfo(0).IsName("MenuLevelPause"));
		Assert.Equal(2, PlayerPrefs.GetFloat("Score"));
		Assert.Equal(2, Host.server.scores[SystemInfo.deviceUniqueIdentifier]);
		output.GetStringBuilder().Clear();
		// A second hit on the water prints nothing, so game over runs only once.
		Do("hit Water");
		Assert.Equal("", output.ToString());
	}

	[Fact]
	public void ARunBelowTheBestSavesNothingReplayReloadsBackGoesToMenu()
	{
		Host.Start("Main", true);
		PlayerPrefs.SetFloat("Score", 5);
		PlayerPrefs.SetInt("Vibrations", 0);
		Host.Start("Main", false);
		// With a saved best of 5 and vibration off, a run that ends below the best neither
		// vibrates, saves nor reports a score.
		Do("frames 1", "hit Water", "frames 1");
		Assert.DoesNotContain("vibrate", output.ToString());
		Assert.Equal(5, PlayerPrefs.GetFloat("Score"));
		Assert.Empty(Host.server.scores);
		Do("click ReplayButton", "frames 1");
		Assert.StartsWith("level Main", Host.Show());
		// The Replay click reloads Main and leaves Replays at 2.
		Assert.Equal(2, Global_Controller.Replays);
		Do("click BackButton", "frames 1");
		Assert.StartsWith("level Menu", Host.Show());
	}
}
