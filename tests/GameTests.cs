/*
 * Drives the game's scripts through the stubbed engine and asserts on panel states,
 * Application.loadedLevel, PlayerPrefs and console text. Each test builds a Scene or attaches one
 * script to a bare GameObject, then presses keys, runs frames or plays Scene commands. Waits count
 * fixed 0.02-second frames, so N seconds is round(N / 0.02) frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run in a new working folder, so with no prefs file, driven as the example drives the scripts.
public class GameTests
{
	readonly StringWriter output = new StringWriter();
	readonly GameObject panel = new GameObject();

	public GameTests()
	{
		// Reset comes first, so scripts and coroutines from the previous test stop running; the
		// new temp folder then holds this test's PlayerPrefs.txt and screenshots.
		PlayerLoop.Reset();
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		Console.SetOut(output);
	}

	[Fact]
	public void StartStoresTheAdSettingsFromTheTerms()
	{
		new Scene();
		Assert.Equal(new[] { 1, 1, 120 }, new[] { PlayerPrefs.GetInt("Adpartner_video", 0), PlayerPrefs.GetInt("Adpartner_picture", 0), PlayerPrefs.GetInt("Adpartner_freq", 0) });
	}

	[Fact]
	public void BackKeyOfEscape()
	{
		new GameObject().AddComponent<escape>().canvasQuit = panel;
		BackKey();
	}

	[Fact]
	public void BackKeyOfGameAssets()
	{
		new GameObject().AddComponent<GameAssets>().canvasQuit = panel;
		BackKey();
	}

	/// <summary>
	/// Both scripts must act alike: a press shows the panel, it hides again after a wait bracketed
	/// between 2.9 and 3.1 seconds (145 and 155 frames), and a second press inside that wait quits.
	/// </summary>
	void BackKey()
	{
		panel.SetActive(false);
		PlayerLoop.Press("escape");
		Assert.True(panel.activeSelf);
		PlayerLoop.Run(3.1f);
		Assert.False(panel.activeSelf);
		PlayerLoop.Press("escape");
		Assert.True(panel.activeSelf);
		Assert.False(PlayerLoop.quit);
		PlayerLoop.Run(2.9f);
		PlayerLoop.Press("escape");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void QuitButtonQuits()
	{
		new Scene().Play("GameQuit");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void RewardedAdAddsLivesAndLoadsALevel()
	{
		var scene = new Scene();
		Assert.False(scene.adButton.activeSelf);
		scene.Play("wait 7.1");
		Assert.True(scene.adButton.activeSelf);
		scene.Play("ShowUnityAd");
		Assert.Equal(("3", 2), (scene.lives.text, Application.loadedLevel));
		scene.Play("HelpText");
		scene.Play("ShowUnityAd");
		Assert.Equal(("6", 3), (scene.lives.text, Application.loadedLevel));
		// Splitting gives one more piece than the phrase occurs, so this counts exactly two
		// printed videos.
		Assert.Equal(2, output.ToString().Split("rewarded video").Length - 1);
	}

	/// <summary>
	/// Set after the constructor's frame, the pref must be read when the ad is shown; the
	/// Chartboost line matches only if the video was cached first, since the stub otherwise prints
	/// "no … cached".
	/// </summary>
	[Theory]
	[InlineData(-1, "Unity Ads: rewarded video")]
	[InlineData(100, "Chartboost: rewarded video at Default")]
	public void AdpartnerVideoPicksTheNetwork(int video, string shown)
	{
		var scene = new Scene();
		PlayerPrefs.SetInt("Adpartner_video", video);
		scene.Play("ShowUnityAd");
		Assert.Contains(shown, output.ToString());
	}

	[Fact]
	public void MenusLoadTheirLevels()
	{
		var scene = new Scene();
		scene.Play("Home_Nightmare");
		Assert.Equal(1, Application.loadedLevel);
		scene.Play("Character");
		Assert.Equal((7, 1), (Application.loadedLevel, PlayerPrefs.GetInt("LoadedLevel", 0)));
		scene.Play("HelpText");
		Assert.Equal(3, Application.loadedLevel);
		scene.Play("Home");
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// 100 seconds stay under the frequency of 120; Reset keeps the prefs file, so 21 more seconds
	/// make 121, which must show one interstitial and store 0, as the default of 1 below proves.
	/// </summary>
	[Fact]
	public void InterstitialShowsOncePlayTimeOutgrowsTheFrequencyAcrossRuns()
	{
		var scene = new Scene();
		scene.Play("wait 100");
		scene.Play("CheckStartApp");
		Assert.DoesNotContain("interstitial", output.ToString());
		Assert.True(PlayerPrefs.GetFloat("AdTimer", 0) > 99);
		PlayerLoop.Reset();
		scene = new Scene();
		scene.Play("wait 21");
		scene.Play("CheckStartApp");
		Assert.Contains("interstitial", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetFloat("AdTimer", 1));
	}

	[Theory]
	[InlineData(-1, "StartApp: interstitial")]
	[InlineData(100, "Chartboost: interstitial at Default")]
	public void AdpartnerPicturePicksTheNetwork(int picture, string shown)
	{
		var scene = new Scene();
		PlayerPrefs.SetInt("Adpartner_picture", picture);
		scene.Play("wait 121");
		scene.Play("CheckStartApp");
		Assert.Contains(shown, output.ToString());
	}

	[Fact]
	public void RateBoxShowsOnTheFortiethCheck()
	{
		var scene = new Scene();
		// Each check must raise PlayTimer by one: 38 becomes 39 with no box, then 40 shows it.
		PlayerPrefs.SetInt("PlayTimer", 38);
		scene.Play("CheckStartApp");
		Assert.False(scene.rateBox.activeSelf);
		scene.Play("CheckStartApp");
		Assert.True(scene.rateBox.activeSelf);
		scene.Play("RateNow");
		Assert.False(scene.rateBox.activeSelf);
		Assert.Contains("Open https://play.google.com/store/apps/details?id=com.example.game", output.ToString());
		Assert.Contains("Analytics: Rate RateNow=1", output.ToString());
		PlayerPrefs.SetInt("PlayTimer", 39);
		scene.Play("CheckStartApp");
		scene.Play("NoRate");
		Assert.False(scene.rateBox.activeSelf);
		Assert.Contains("Analytics: Rate NoRate=1", output.ToString());
	}

	[Fact]
	public void ScreenshotsOnceASecondAndOnSpace()
	{
		new GameObject().AddComponent<ScreenShooter>();
		// 2.1 seconds is 105 frames, enough for screenshot 2 but not 3; space must then write 3 at
		// once.
		PlayerLoop.Run(2.1f);
		Assert.True(File.Exists("testscreenshot2.png"));
		Assert.False(File.Exists("testscreenshot3.png"));
		PlayerLoop.Press("space");
		Assert.True(File.Exists("testscreenshot3.png"));
	}

	[Fact]
	public void ShareOpensTheShareSheet()
	{
		new Scene().Play("Share");
		Assert.Contains("Share: Share with your friends | Hey, take a look at this app - https://play.google.com/", output.ToString());
	}
}
