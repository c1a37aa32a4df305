/*
 * Plays the gameplay level through the host's text commands and checks what its objects show. It
 * covers the selected truck, objective and help text, the countdown and pausing, success and
 * failure with their ads and stored progress, and the scenes the end buttons open. Objects are
 * read by name after each step. Waits run in 0.02-second frames, so wait 0.98 is 49 frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {

	[Fact]
	public void OpeningShowsTheSelectedTruckAndAfterASecondTheObjective() {
		Play.Level(4, "pref SelectedTruck 1");
		Assert.False(Play.Find("Truck0").activeSelf);
		Assert.True(Play.Find("Truck1").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		// After 49 frames the objective is still hidden; the 50th frame, at one second, shows it.
		Play.More("wait 0.98");
		Assert.False(Play.Find("Objective").activeSelf);
		Play.More("wait 0.02");
		Assert.True(Play.Find("Objective").activeSelf);
		Assert.True(Play.Find("Btn_Ok").activeSelf);
		Assert.Equal("Drive Carefully, Take Animals to the City Zoo, Follow the arrow.", Play.Text("HelpText"));
	}

	[Theory]
	[InlineData(3, "Load Animals on The Truck One by One")]
	[InlineData(11, "Unload Animals one by one")]
	[InlineData(2, "")]
	public void HelpTextFollowsTheLevel(int scene, string help) {
		Play.Level(scene);
		Play.More("wait 1");
		Assert.Equal(help, Play.Text("HelpText"));
	}

	[Fact]
	public void OkStartsTheCountdownAndTheScores() {
		Play.Started(4);
		Play.More("wait 2");
		Assert.False(Play.Find("Btn_Ok").activeSelf);
		Assert.True(Play.Find("Btn_Paused").activeSelf);
		Assert.Equal("57", Play.Text("TimeText"));
		Assert.Equal("1 Sce", Play.Text("TotalTime"));
		Assert.Equal("0", Play.Text("TotalScore"));
	}

	[Fact]
	public void NoCountdownBeforeOk() {
		Play.Level(4);
		Play.More("wait 3");
		// Without Ok, the countdown text stays empty and the elapsed time stays at 0, however long
		// the wait.
		Assert.Equal("", Play.Text("TimeText"));
		Assert.Equal("0 Sce", Play.Text("TotalTime"));
	}

	[Fact]
	public void TimeOutFailsTheLevelOnce() {
		Play.Started(4);
		// The success and failure clicked after the timeout must change nothing: one failure
		// dialog, one interstitial and no unlocked level.
		string output = Play.More("wait 60", "click Dialog_Successed", "click Dialog_Failed");
		Assert.True(Play.Find("Dia_Failed").activeSelf);
		Assert.False(Play.Find("Dia_Success").activeSelf);
		Assert.True(GamePlayManager.isGameOvered);
		Assert.Equal(1, Play.Count(output, "AdMob interstitial"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedLevels"));
	}

	[Fact]
	public void PauseStopsTheCountdownAndResumeGoesOn() {
		Play.Started(4);
		Play.More("click Btn_Paused", "wait 2");
		Assert.True(Play.Find("Dia_Paused").activeSelf);
		Assert.False(Play.Find("Btn_Paused").activeSelf);
		// Paused right after starting, two seconds of waiting leave 59; one second after resuming
		// it reads 58.
		Assert.Equal("59", Play.Text("TimeText"));
		Play.More("click Btn_Resume", "wait 1");
		Assert.False(Play.Find("Dia_Paused").activeSelf);
		Assert.True(Play.Find("Btn_Paused").activeSelf);
		Assert.Equal("58", Play.Text("TimeText"));
	}

	[Fact]
	public void TruckDrivePauseSwapsTheUiCamera() {
		Play.Started(4);
		// Set straight on the static field before pausing; with it set, pause hides UiCamera and
		// resume shows it again.
		JoystickEvent.isTruckDrive = true;
		Play.More("click Btn_Paused");
		Assert.False(Play.Find("UiCamera").activeSelf);
		Assert.False(Play.Find("Btn_Paused").activeSelf);
		Play.More("click Btn_Resume");
		Assert.True(Play.Find("UiCamera").activeSelf);
		Assert.True(Play.Find("Btn_Paused").activeSelf);
	}

	[Fact]
	public void SuccessUnlocksTheNextLevelButton() {
		Play.Started(4);
		string output = Play.More("click Dialog_Successed");
		Assert.True(Play.Find("Dia_Success").activeSelf);
		Assert.Contains("AdMob interstitial", output);
		// A success in scene 4 stores 2, and the level selection then enables Level2 but not
		// Level3.
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevels"));
		Play.More("click Btn_Levels");
		Assert.True(Play.Find("Level2").GetComponent<Button>().enabled);
		Assert.False(Play.Find("Level3").GetComponent<Button>().enabled);
	}

	[Fact]
	public void SuccessNeverLowersTheUnlockedLevels() {
		Play.Started(4, "pref unlockedLevels 5");
		Play.More("click Dialog_Successed");
		// A stored value already above what this success stores is kept.
		Assert.Equal(5, PlayerPrefs.GetInt("unlockedLevels"));
	}

	[Fact]
	public void GameOversShowTwoInterstitialsThenAUnityAd() {
		Play.Started(4);
		Assert.Contains("AdMob interstitial", Play.More("click Dialog_Failed"));
		// Each further failure comes after Btn_Next, a one-second wait and ButtonStart in the new
		// scene.
		Assert.Contains("AdMob interstitial", Play.More("click Btn_Next", "wait 1", "click ButtonStart", "click Dialog_Failed"));
		string third = Play.More("click Btn_Next", "wait 1", "click ButtonStart", "click Dialog_Failed");
		// The third game over shows a Unity video ad and no AdMob one.
		Assert.Contains("Unity Ads: video ad shown", third);
		Assert.DoesNotContain("AdMob", third);
	}

	[Theory]
	[InlineData("click Btn_Restart", 4)]
	[InlineData("click Btn_Main", 0)]
	[InlineData("click Btn_Levels", 1)]
	[InlineData("click Btn_Next", 5)]
	public void EndButtonsShowLoadingAndOpenTheirScene(string button, int scene) {
		Play.Level(4);
		// Taken before the click, because the click's frame also carries out the pending
		// LoadLevel; the check is on the object of the scene left behind.
		GameObject loading = Play.Find("LoadingImage");
		Play.More(button);
		Assert.True(loading.activeSelf);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void ScoreCalAddsGrowingSteps() {
		Play.Level(4);
		// Three calls total 600, shown in both score labels.
		Play.More("click ScoreCal", "click ScoreCal", "click ScoreCal");
		Assert.Equal("600", Play.Text("TotalScore"));
		Assert.Equal("600", Play.Text("UiScore"));
	}
}
