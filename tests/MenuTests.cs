/*
 * Drives the main menu and the level selection through clicks and the escape key. It checks the
 * scenes opened, the exit dialog, the ad and page lines printed, and which level buttons the
 * stored unlockedLevels pref enables. The output that Play.Run returns is counted or searched for
 * those lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void OpeningStartsTheAdNetworkAndShowsTheRateUsPromptOnce() {
		// Set to 0 beforehand to show that opening the menu sets it back to 1.
		Time.timeScale = 0;
		string output = Play.Run("pref RateUs 1", "click ButtonPlay", "click ButtonBack", "click ButtonPlay", "click ButtonBack");
		Assert.Equal(1, Time.timeScale);
		// Scene 0 opens three times here, at the start and after each Back, and the network line
		// appears each time. The rate-us page appears only once and clears the RateUs pref.
		Assert.Equal(3, Play.Count(output, "ad network started"));
		Assert.Equal(1, Play.Count(output, "rate-us page"));
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
	}

	[Fact]
	public void PlayOpensTheLevelSelection() {
		Play.Run("click ButtonPlay");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreOpensTheMoreAppsPage() {
		Assert.Contains("more-apps page", Play.Run("click ButtonMore"));
	}

	[Fact]
	public void ExitShowsTheDialogOnceUntilNo() {
		string output = Play.Run("click ButtonExit", "click ButtonExit");
		// A second Exit click while the dialog is up adds no interstitial.
		Assert.Equal(1, Play.Count(output, "AdMob interstitial"));
		Assert.True(Play.Find("ExitDialog").activeSelf);
		Assert.False(Play.Find("Btn_Play").activeSelf);
	}

	[Fact]
	public void NoHidesTheDialogAndLetsExitOpenItAgain() {
		Play.Run("click ButtonExit", "click ButtonNo");
		Assert.False(Play.Find("ExitDialog").activeSelf);
		Assert.True(Play.Find("Btn_Exit").activeSelf);
		// Host.Run acts on the same static engine state, continuing the run Play.Run began.
		Host.Run("click ButtonExit");
		Assert.True(Play.Find("ExitDialog").activeSelf);
	}

	[Fact]
	public void YesQuits() {
		Play.Run("click ButtonYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeShowsAnInterstitialAndThePhonesExitDialog() {
		string output = Play.Run("key escape");
		Assert.Contains("AdMob interstitial", output);
		Assert.Contains("phone's exit dialog", output);
	}

	[Fact]
	public void LevelSelectionUnlocksTheButtonsUpToTheStoredLevel() {
		string output = Play.Run("pref unlockedLevels 2", "click ButtonPlay");
		Assert.Contains("AdMob interstitial", output);
		Assert.Equal("unlocked", Play.Find("Level2").GetComponent<Image>().sprite.name);
		Assert.True(Play.Find("Level2").GetComponent<Button>().enabled);
		Assert.Equal("locked", Play.Find("Level3").GetComponent<Image>().sprite.name);
		Assert.False(Play.Find("Level3").GetComponent<Button>().enabled);
	}

	[Fact]
	public void LevelSelectionCapsTheStoredLevelAtTotalLevels() {
		Play.Run("pref unlockedLevels 15", "click ButtonPlay");
		// 15 is capped at totalLevels 10, so the last of the ten buttons, Level9, is enabled.
		Assert.True(Play.Find("Level9").GetComponent<Button>().enabled);
	}

	[Fact]
	public void LevelButtonShowsLoadingAndOpensItsScene() {
		Play.Run("click ButtonPlay");
		GameObject loading = Play.Find("Loading");
		// The 4 parses as an int and is passed to OpenLevel.
		Host.Run("click OpenLevel 4");
		Assert.True(loading.activeSelf);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void BackOpensThePreviousScene() {
		Play.Run("click ButtonPlay", "click ButtonBack");
		Assert.Equal(0, Application.loadedLevel);
	}
}
