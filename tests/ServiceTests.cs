using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void ShareSignsInThenPostsAndSignedInItPostsAtOnceWithTheScore()
	{
		Host.Start("Main", true);
		LandAndJump();
		PlayUntilPoints(1);
		Do("hit Water", "click ShareButton");
		string text = output.ToString();
		// The sign-in line must appear first: if it is missing, IndexOf gives -1, which is below
		// the lower bound 0, and if it comes after the feed post, it is above the upper bound.
		Assert.InRange(text.IndexOf("facebook: signed in as Local Player"), 0, text.IndexOf("facebook feed: New score! | I've scored 1 points in Icy Jump! Can you beat me?"));
		Assert.Empty(FB.scores);
		// Clears the log so that the next checks see only what the second share produced.
		output.GetStringBuilder().Clear();
		Do("click ShareButton");
		Assert.Contains("facebook feed: New score!", output.ToString());
		Assert.Equal(new string[] { "1" }, FB.scores);
	}

	[Fact]
	public void ARememberedSignInFetchesTheNameAFinishPostsACancelledPostSignsOut()
	{
		Host.Start("Menu", true);
		PlayerPrefs.SetInt("Facebook", 1);
		Host.Start("Main", false);
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("Local Player", FB_SDK.FB_Username);
		LandAndJump();
		PlayUntilPoints(1);
		Do("hit Water");
		Assert.Contains("facebook: posted /me/scores score=1", output.ToString());
		FB.cancel = true;
		// The first click starts a share that the cancel flag aborts, and the second click checks
		// the signed-out state it leaves.
		Do("click ShareButton", "click ShareButton");
		Assert.False(FB.IsLoggedIn);
		Assert.DoesNotContain("facebook feed", output.ToString());
	}

	[Fact]
	public void TheBannerShowsOnlyAfterARunAndEverySixthLoadAnInterstitialPauses()
	{
		Host.Start("Main", true);
		Do("frames 1");
		Assert.False(Advertisement.banner.Visible);
		Do("hit Water");
		Assert.True(Advertisement.banner.Visible);
		// Four replays leave the banner hidden and show no interstitial; the fifth replay below
		// triggers one.
		for (int i = 0; i < 4; i++) Do("click ReplayButton", "frames 1");
		Assert.False(Advertisement.banner.Visible);
		Assert.DoesNotContain("interstitial: shown", output.ToString());
		Do("click ReplayButton", "frames 1");
		Assert.Contains("interstitial: shown", output.ToString());
		Assert.Equal(0, Time.timeScale);
		// While the interstitial is open, time stays frozen for five frames and no iceberg is
		// spawned.
		Do("frames 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Host.Find("Iceberg(Clone)"));
		Do("press 700 300");
		Assert.Contains("interstitial: closed", output.ToString());
		Assert.Equal(1, Time.timeScale);
		// After the ad closes, the player lands on a spawned iceberg and a press gives an upward
		// velocity.
		Do("release", "frames 1", "hit Iceberg(Clone)", "press 700 300");
		Assert.True(Get<Rigidbody2D>("Player").velocity.y > 0);
	}

	[Fact]
	public void RemovingAdsUnpaidSaysOopsPaidThanksAndNoAdShowsAfter()
	{
		StartNamed("Menu");
		Do("frames 3", "click AdsRemovalButton", "frames 3");
		Assert.Contains("message box: Oops!", output.ToString());
		// GetFloat returns 0 for a missing key, so an unpaid attempt stores nothing.
		Assert.Equal(0, PlayerPrefs.GetFloat("Ads"));
		Reign.InAppPurchaseManager.SetPaid("pl.rennonix.icyjump.ads");
		Do("click AdsRemovalButton", "frames 3");
		Assert.Contains("message box: Thank you for your support!", output.ToString());
		Assert.Equal(123.654f, PlayerPrefs.GetFloat("Ads"));
		PlayerPrefs.SetInt("BigAd", 0);
		Host.Start("Main", false);
		Do("frames 5");
		Assert.Null(Advertisement.banner);
		Assert.DoesNotContain("interstitial: shown", output.ToString());
		Assert.Equal(123.654f, PlayerPrefs.GetFloat("Ads"));
	}
}
