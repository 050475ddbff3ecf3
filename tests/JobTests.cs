// One short test a job of shared/jobs.md, then the rules that the jobs rest on; each on a fresh scene
// as example/ builds it, driven by the example's commands, with a PlayerPrefs file of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's statics make the tests share one engine: one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so each test gets its own PlayerPrefs file and a
/// freshly built scene; Dispose deletes the file.
/// </summary>
public class JobTests : IDisposable {

	// Each level's violation limit and seconds.
	static readonly int[,] Levels = { { 5, 100 }, { 4, 80 }, { 3, 80 }, { 3, 70 }, { 2, 60 }, { 2, 50 }, { 1, 50 }, { 1, 40 }, { 0, 50 }, { 0, 30 } };

	/// <summary>
	/// Console output of the first Start, kept for the banner check in StartShowsTheMainMenu.
	/// </summary>
	readonly string started;

	public JobTests () {
		// GetTempFileName makes an empty file, which reads as no saved values, so GetInt gives 0
		// for every key.
		PlayerPrefs.FilePath = Path.GetTempFileName ();
		// Start comes after the path change so the new scene reads this test's file.
		started = Do (Game.Start);
	}

	public void Dispose () {
		File.Delete (PlayerPrefs.FilePath);
	}

	/// <summary>
	/// Each property reads the static anew, so it follows the scripts of a reloaded scene rather
	/// than keeping the old ones.
	/// </summary>
	static guiScript Gui => guiScript.GameMangInstance;
	static Player Bus => Player.PlayerScript;
	static ScoringScript Scoring => ScoringScript.ScoringInstance;
	static AudioSource Music => soundScript.SoundInstance.gameAudio[0];
	static float Yaw => Bus.transform.localEulerAngles.y;

	/// <summary>
	/// Console stays pointed at this writer after the call. The next Do replaces it, so each Do
	/// returns only what its own action printed.
	/// </summary>
	static string Do (Action action) {
		var output = new StringWriter ();
		Console.SetOut (output);
		action ();
		return output.ToString ();
	}

	static string Do (params string[] commands) {
		// Commands go to Game.Command, not through Main, so an exception fails the test instead of
		// being printed.
		return Do (() => Array.ForEach (commands, Game.Command));
	}

	/// <summary>
	/// Each repetition is a separate command and so gets its own frame; the output is dropped.
	/// </summary>
	static void Repeat (int times, string command) {
		for (int i = 0; i < times; i++) Do (command);
	}

	/// <summary>Coins taken in turn, the generator bringing them back after each three.</summary>
	static void CollectCoins (int coins) {
		for (int i = 0; i < coins; i++) {
			Do ("enter Coin" + (i % 3 + 1));
			if (i % 3 == 2) Do ("enter CoinGenerator");
		}
	}

	static void AssertOnStart (int level) {
		var start = LevelManager.Instance.startPoints[level - 1].transform;
		// Only x, z and yaw are compared, each to 3 decimal places; height is left out.
		Assert.Equal (start.position.x, Bus.transform.position.x, 3);
		Assert.Equal (start.position.z, Bus.transform.position.z, 3);
		Assert.Equal (start.localEulerAngles.y, Yaw, 3);
	}

	static void AssertLevel (int level) {
		Assert.Equal (level, LevelManager.Instance.currLevel);
		AssertOnStart (level);
		// For level 3 this expects scoreText "3" and RemainingTimeText "80".
		Assert.Equal (Levels[level - 1, 0].ToString (), Gui.scoreText.text);
		Assert.Equal (Levels[level - 1, 1].ToString (), Gui.RemainingTimeText.text);
		// Exactly one end point is active: the one with the level's number.
		Assert.Equal (Enumerable.Range (1, 10).Select (n => n == level), LevelManager.Instance.endPoints.Select (e => e.activeSelf));
	}

	[Fact]
	public void StartShowsTheMainMenu () {
		Assert.True (Gui.MainMenu.activeSelf);
		Assert.False (Gui.levelMenu.activeSelf);
		Assert.False (Gui.ViolationAreaForLevel.activeSelf);
		Assert.False (Gui.ViolationAreaForFree.activeSelf);
		Assert.Equal (guiScript.MainState.MENU, Gui.mainState);
		Assert.Contains ("Ad: banner at the bottom", started);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PlayOpensTheGameModeMenuThenTheLevelMenu () {
		Do ("tap Play");
		Assert.True (Gui.GameModeMenu.activeSelf);
		Assert.False (Gui.MainMenu.activeSelf);
		Assert.Equal (guiScript.MainState.LEVELMENU, Gui.mainState);
		Do ("tap LevelMode");
		Assert.True (Gui.levelMenu.activeSelf);
		Assert.False (Gui.GameModeMenu.activeSelf);
		Assert.False (Gui.Coins.activeSelf);
	}

	[Fact]
	public void SavedProgressTakesTheLocksOff () {
		PlayerPrefs.SetInt ("UnlockLevel", 4);
		Do (Game.Start);
		// A saved 4 leaves the first three of the nine locks off and the other six on.
		Assert.Equal (new[] { false, false, false, true, true, true, true, true, true }, Gui.LevelLocked.Select (l => l.activeSelf));
	}

	[Fact]
	public void SetLevelPutsTheBusOnItsStart () {
		Do ("tap Play", "tap LevelMode", "tap SetLevel 3");
		Assert.Equal (guiScript.MainState.GAME, Gui.mainState);
		Assert.True (Gui.PlayingModeMenu.activeSelf);
		Assert.False (Gui.levelMenu.activeSelf);
		AssertLevel (3);
		// 140 frames are 2.8 s of game time at 0.02 s a frame. The arrow menu is expected by then
		// and gone 20 frames later.
		Do ("run 140");
		Assert.True (Gui.FollowArrowMenu.activeSelf);
		Do ("run 20");
		Assert.False (Gui.FollowArrowMenu.activeSelf);
	}

	[Fact]
	public void TheBusDrivesSteersAndStopsAtAWall () {
		// SetLevel is tapped straight from the main menu, because Tap needs no menu to be showing.
		Do ("tap SetLevel 1", "tap KeyDownEvent", "run 50");
		// 50 frames are 1 s; the range allows for rounding around a speed of 4.
		Assert.InRange (Bus.speed, 3.9f, 4.1f);
		Assert.True (Bus.transform.position.z > 1);
		Do ("tap KeyDownRightRotation", "run 10", "tap KeyUpRightRotation");
		Assert.True (Yaw > 5);
		// Sends OnControllerColliderHit to the bus, with Wall1 as the object hit.
		Do ("hit Wall1");
		Assert.Equal (0, Bus.speed);
	}

	[Fact]
	public void TheHudShowsSpeedViolationsTimeGaugeAndPaddle () {
		Do ("tap SetLevel 1", "tap KeyDownEvent", "run 100");
		Assert.Equal ("81", Gui.speedText.text);
		Assert.Equal ("5", Gui.scoreText.text);
		Assert.Equal ("98", Gui.RemainingTimeText.text);
		Assert.True (Gui.SpeedChangImages[4].activeSelf);
		Assert.True (Gui.ForwardPaddle.activeSelf);
		Assert.False (Gui.ReversePaddle.activeSelf);
		Do ("tap ForwardPaddleFun");
		Assert.False (Gui.ForwardPaddle.activeSelf);
		Assert.True (Gui.ReversePaddle.activeSelf);
		Assert.True (Gui.FreeReversePaddle.activeSelf);
	}

	[Fact]
	public void SpeedingLeavingTheRoadAndHittingACarCostViolations () {
		Do ("tap SetLevel 1", "tap KeyDownEvent", "run 100");
		// Only this command's output is kept, so the sound check sees just the violation's
		// AudioSource 2.
		var output = Do ("enter SpeedZone");
		Assert.Equal ("4", Gui.scoreText.text);
		Assert.Equal ("Speed Violation", Bus.ViolationMessage.text);
		Assert.Contains ("GameManager AudioSource 2 plays", output);
		Assert.True (Gui.ViolationAreaForLevel.activeSelf);
		Do ("exit SpeedZone");
		Assert.Equal ("", Bus.ViolationMessage.text);
		Assert.False (Gui.ViolationAreaForLevel.activeSelf);
		Do ("enter RoadEdge");
		Assert.Equal ("Exit Road Violation", Bus.ViolationMessage.text);
		Do ("exit RoadEdge", "enter TrafficCar", "exit TrafficCar");
		Assert.Equal ("Car Collision", Bus.ViolationMessage.text);
		// Each of the three violations costs one, so 5 becomes 2.
		Assert.Equal ("2", Gui.scoreText.text);
	}

	[Fact]
	public void RunningOutOfTimeEndsTheGame () {
		// 1500 frames are 30 s, the whole of level 10's time.
		Do ("tap SetLevel 10", "run 1500");
		Assert.True (Gui.GameOverMenu.activeSelf);
		Assert.False (Gui.PlayingModeMenu.activeSelf);
		Assert.Equal ("Game Over Due to Limit of Time", Gui.GameOverReasonText.text);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void ReachingTheEndPointCompletesTheLevel () {
		// Only the current level's end point is active, and Engine skips messages to inactive
		// objects, so EndPoint1 does nothing at level 2.
		Do ("tap SetLevel 2", "enter EndPoint1");
		Assert.False (Gui.LevelCompleteMenu.activeSelf);
		Do ("enter EndPoint2");
		Assert.True (Gui.LevelCompleteMenu.activeSelf);
		Assert.False (Gui.PlayingModeMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockLevel"));
		// A higher saved value is kept: completing level 2 again leaves 5 in place.
		PlayerPrefs.SetInt ("UnlockLevel", 5);
		Do (Game.Start);
		Do ("tap SetLevel 2", "enter EndPoint2");
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockLevel"));
	}

	[Fact]
	public void NextLevelMovesOnToTheFollowingLevel () {
		Do ("tap SetLevel 2", "enter EndPoint2", "tap GoToNextLevel");
		AssertLevel (3);
		Assert.True (Gui.PlayingModeMenu.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RestartPutsTheBusBackOnTheLevelOrFreeModeStart () {
		Do ("tap SetLevel 4", "tap KeyDownEvent", "run 50", "enter RoadEdge", "tap RestartGame");
		Assert.Equal (0, Bus.speed);
		Assert.Equal ("", Bus.ViolationMessage.text);
		AssertLevel (4);
		// After a restart the end point still completes the level.
		Do ("enter EndPoint4", "tap RestartGame", "enter EndPoint4");
		Assert.True (Gui.LevelCompleteMenu.activeSelf);
		Do (Game.Start);
		// A free mode restart goes back to z = -100, score 0 and violations 10, and shows the
		// taken coin again.
		Do ("tap Play", "tap FreeMode", "tap KeyDownEvent", "run 50", "enter Coin1", "enter RoadEdge", "tap RestartGame");
		Assert.Equal (-100, Bus.transform.position.z, 3);
		Assert.Equal ("0", Gui.FreeModeScoreText.text);
		Assert.Equal ("10", Gui.FreeModeViolationText.text);
		Assert.True (Gui.CoinsRegenerate[0].activeSelf);
	}

	[Fact]
	public void FreeModeEndsBelowZeroAndOffersRenewalAfterMoreThanTenCoins () {
		Do ("tap Play", "tap FreeMode");
		Assert.Equal (guiScript.MainState.FREEMODE, Gui.mainState);
		Assert.True (Gui.PlayingModeMenuInFreeMode.activeSelf);
		Do ("enter RoadEdge");
		// Each road exit takes one from the free mode count of 10.
		Assert.Equal ("9", Gui.FreeModeViolationText.text);
		Assert.Equal ("Exit Road Violation", Gui.FreeModeVioMessageText.text);
		CollectCoins (11);
		// Ten more exits take 9 to -1, below zero, which ends free mode. Since 11 coins were
		// taken, renewal is offered.
		Repeat (10, "enter RoadEdge");
		Assert.True (Gui.FreeModeGameOverMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Gui.FreeRenewLicenseButton.activeSelf);
		Assert.False (Gui.FreeRestartButton.activeSelf);
		Do ("tap RenewLicenseFunction");
		Assert.True (Gui.PlayingModeMenuInFreeMode.activeSelf);
		Assert.Equal ("10", Gui.FreeModeViolationText.text);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ACoinScoresAndTheGeneratorBringsItBack () {
		Do ("tap Play", "tap FreeMode");
		// AudioSource 1 is the coin sound.
		var output = Do ("enter Coin1");
		Assert.Equal ("1", Gui.FreeModeScoreText.text);
		Assert.Contains ("GameManager AudioSource 1 plays", output);
		Assert.False (Gui.CoinsRegenerate[0].activeSelf);
		Do ("enter CoinGenerator");
		Assert.True (Gui.CoinsRegenerate[0].activeSelf);
	}

	[Fact]
	public void PauseFreezesAndResumesThePlay () {
		// key escape sets KeyDown for the one frame the command runs.
		Do ("tap SetLevel 1", "key escape");
		Assert.True (Gui.PauseMenu.activeSelf);
		Assert.False (Gui.PlayingModeMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Music.mute);
		Do ("key escape");
		Assert.False (Gui.PauseMenu.activeSelf);
		Assert.True (Gui.PlayingModeMenu.activeSelf);
		Assert.Equal (1, Time.timeScale);
		// Resuming leaves the music muted while no musicstate is saved; with 0 saved, pausing and
		// playing again unmute it.
		Assert.True (Music.mute);
		PlayerPrefs.SetInt ("musicstate", 0);
		Do ("tap PauseInPlayingMood", "tap PlayInPauseMode");
		Assert.False (Music.mute);
	}

	[Fact]
	public void EscapeStepsBackThroughTheMenus () {
		Do ("key escape");
		Assert.True (Gui.QuitMenu.activeSelf);
		Assert.False (Gui.MainMenu.activeSelf);
		Do ("tap QuitNoFunction");
		Assert.True (Gui.MainMenu.activeSelf);
		Assert.False (Gui.QuitMenu.activeSelf);
		Do ("tap Play", "tap LevelMode", "key escape");
		Assert.True (Gui.GameModeMenu.activeSelf);
		Assert.False (Gui.levelMenu.activeSelf);
		Do ("key escape");
		Assert.True (Gui.MainMenu.activeSelf);
		Assert.False (Gui.GameModeMenu.activeSelf);
		Do ("tap ControlSettingFun", "key escape");
		Assert.False (Gui.ControlSettingMenu.activeSelf);
		var output = Do ("tap QuitRateFunction", "tap MoreApps");
		// Only the start of each printed address is checked.
		Assert.Contains ("Open URL: market://details?id=", output);
		Assert.Contains ("Open URL: https://", output);
		Do ("tap QuitYesFunction");
		// Quitting is what stops Main's read loop.
		Assert.True (Engine.Quitting);
	}

	[Fact]
	public void TheControlSettingChoosesArrowsOrTilt () {
		Do ("tap ControlSettingFun", "tap TiltLeftRightFun");
		// TiltLeftRightFun saves 2 under ControlSetting and hides the arrow buttons.
		Assert.Equal (2, PlayerPrefs.GetInt ("ControlSetting"));
		Assert.False (Gui.ControlSettingMenu.activeSelf);
		Assert.False (Gui.RightArrowRotation.activeSelf);
		// tilt 1 sets Acceleration.x, which turns the bus once tilt control is chosen.
		Do ("tap SetLevel 1", "tap KeyDownEvent", "tilt 1", "run 20");
		Assert.True (Yaw > 5);
		Do ("tap ArrowLeftRightFun", "run 2");
		Assert.True (Gui.RightArrowRotation.activeSelf);
		var yaw = Yaw;
		Do ("run 20");
		// Back on arrows, the tilt that is still set no longer turns the bus.
		Assert.Equal (yaw, Yaw);
		Do ("tap ControlSettingFun", "tap ControlSettingExitFun");
		Assert.False (Gui.ControlSettingMenu.activeSelf);
	}

	[Fact]
	public void TheSoundButtonMutesAndSavesTheMusic () {
		Do ("tap SoundBtnTap");
		Assert.True (Music.mute);
		Assert.Equal (1, PlayerPrefs.GetInt ("musicstate"));
		Assert.True (Gui.soundOffbtnForMenu.activeSelf);
		Do ("tap SoundBtnTap");
		Assert.False (Music.mute);
		Assert.Equal (0, PlayerPrefs.GetInt ("musicstate"));
		Assert.False (Gui.soundOffbtnForMenu.activeSelf);
	}

	[Fact]
	public void HowToPlayClosesByButtonOrEscape () {
		Do ("tap HowToPlayShowFun");
		Assert.True (Gui.HowToPlayMenu.activeSelf);
		Assert.False (Gui.MainMenu.activeSelf);
		Do ("tap HowToPlayQuitFun");
		Assert.False (Gui.HowToPlayMenu.activeSelf);
		Assert.True (Gui.MainMenu.activeSelf);
		Do ("tap HowToPlayShowFun", "key escape");
		Assert.False (Gui.HowToPlayMenu.activeSelf);
		Assert.True (Gui.MainMenu.activeSelf);
	}

	[Fact]
	public void MainMenuReloadsTheSceneKeepingProgress () {
		var before = Gui;
		Do ("tap SetLevel 1", "enter EndPoint1", "tap MainMenuFunction");
		Assert.NotSame (before, Gui);
		Assert.True (Gui.MainMenu.activeSelf);
		Assert.Equal (guiScript.MainState.MENU, Gui.mainState);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Gui.LevelLocked[0].activeSelf);
		Assert.True (Gui.LevelLocked[1].activeSelf);
	}

	[Fact]
	public void TrafficDrivesOnAndTurnsInATurnCollider () {
		// The car's yaw is 0, so forward is +z and Translate raises z.
		var car = Engine.Find ("TrafficCar").transform;
		var z = car.position.z;
		Do ("run 10");
		Assert.True (car.position.z > z);
		// stay sends OnTriggerStay to the sensor's script with TurnCollider's collider. After exit
		// the car drives straight again, so its yaw holds.
		Do ("stay TurnSensor TurnCollider", "run 10");
		var yaw = car.localEulerAngles.y;
		Assert.True (yaw > 5);
		Do ("exit TurnSensor TurnCollider", "run 10");
		Assert.Equal (yaw, car.localEulerAngles.y);
	}

	[Fact]
	public void TheIntroCameraMovesAndTurns () {
		var camera = Gui.CameraAnimation.transform;
		var z = camera.position.z;
		// Scene gave the intro camera script turnRight 1, so it both moves and turns.
		Do ("run 10");
		Assert.True (camera.position.z > z);
		Assert.True (camera.localEulerAngles.y > 0);
	}

	// The rules that the jobs rest on.

	[Fact]
	public void OnlySavedLevelsFromTwoToTenTakeLocksOff () {
		// A saved 1 opens none, 10 opens all nine and 11 opens none, since no lock comes off
		// outside 2 to 10.
		foreach (var (saved, open) in new[] { (1, 0), (10, 9), (11, 0) }) {
			PlayerPrefs.SetInt ("UnlockLevel", saved);
			Do (Game.Start);
			Assert.Equal (open, Gui.LevelLocked.Count (l => !l.activeSelf));
		}
	}

	[Fact]
	public void EveryWayIntoALevelGivesItsLimitAndTime () {
		Do ("tap SetLevel 1");
		// Each level is reached three ways: GoToNextLevel from the level before, a restart after a
		// violation and 100 frames, and SetLevel directly. Each way must give the same start,
		// limit and time.
		for (int level = 1; level <= 10; level++) {
			if (level > 1) Do ("enter EndPoint" + (level - 1), "tap GoToNextLevel");
			AssertLevel (level);
			Do ("enter RoadEdge", "run 100", "tap RestartGame");
			AssertLevel (level);
			Do ("tap SetLevel " + level);
			AssertLevel (level);
		}
	}

	[Fact]
	public void ViolationsEndTheGameBelowZeroNotAtZero () {
		// Level 6 allows 2. Two violations bring the count to 0 and play goes on; the third takes
		// it below zero.
		Do ("tap SetLevel 6", "enter RoadEdge", "enter RoadEdge");
		Assert.False (Gui.GameOverMenu.activeSelf);
		Do ("enter RoadEdge");
		Assert.True (Gui.GameOverMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("Game Over Due To More Than 2 Violations", Gui.GameOverReasonText.text);
		// Level 9 allows 0, so a single violation ends it, with a different reason.
		Do ("tap RestartGame", "tap SetLevel 9", "enter RoadEdge");
		Assert.Equal ("Game Over Due to Traffic Violation", Gui.GameOverReasonText.text);
	}

	[Fact]
	public void TenCoinsOfferOnlyARestart () {
		Do ("tap Play", "tap FreeMode");
		CollectCoins (10);
		// From 10, eleven exits reach -1; with only 10 coins, just the restart button shows.
		Repeat (11, "enter RoadEdge");
		Assert.True (Gui.FreeRestartButton.activeSelf);
		Assert.False (Gui.FreeRenewLicenseButton.activeSelf);
	}

	[Fact]
	public void ASpeedUnderTheLimitCostsNothing () {
		// 30 frames are 0.6 s; the bus is expected to still be under the zone's limit of 5, so
		// nothing is taken.
		Do ("tap SetLevel 1", "tap KeyDownEvent", "run 30", "enter SpeedZone");
		Assert.Equal ("5", Gui.scoreText.text);
		Assert.Equal ("", Bus.ViolationMessage.text);
	}

	[Fact]
	public void TheGaugesLightOneImageForEachSpeedBucket () {
		// Pairs of speed and lit image: 0 lights none (-1), -2 and 1 both light image 0, and 12
		// lights image 5. Both gauges must agree.
		foreach (var (speed, image) in new[] { (0f, -1), (-2f, 0), (1f, 0), (2.5f, 1), (5f, 2), (7f, 3), (9f, 4), (12f, 5) }) {
			Bus.speed = speed;
			Gui.SpeedChangeImageFun ();
			Gui.FreeSpeedChangeImageFun ();
			Assert.Equal (Enumerable.Range (0, 6).Select (i => i == image), Gui.SpeedChangImages.Select (s => s.activeSelf));
			Assert.Equal (Enumerable.Range (0, 6).Select (i => i == image), Gui.FreeSpeedChangImages.Select (s => s.activeSelf));
		}
	}

	[Fact]
	public void BrakingStopsAndReverseIsCappedMirroredAndShownUnsigned () {
		// 40 frames of braking bring the bus to 0. After the paddle switches to reverse, it
		// settles at minSpeed -3, shown as "30" without a sign, and steering right lowers yaw.
		Do ("tap SetLevel 1", "tap KeyDownEvent", "run 100", "tap KeyUpEvent", "tap KeyDownBrake", "run 40");
		Assert.Equal (0, Bus.speed);
		Do ("tap KeyUpBrake", "tap ForwardPaddleFun", "tap KeyDownEvent", "run 100");
		Assert.Equal (-3, Bus.speed);
		Assert.Equal ("30", Gui.speedText.text);
		var yaw = Yaw;
		Do ("tap KeyDownRightRotation", "run 10");
		Assert.True (Yaw < yaw);
	}

	[Fact]
	public void PauseInFreeModeHidesAndRestoresTheFreeHud () {
		// Escape in free mode hides the free HUD; the second escape brings back that HUD, not the
		// level one.
		Do ("tap Play", "tap FreeMode", "key escape");
		Assert.True (Gui.PauseMenu.activeSelf);
		Assert.False (Gui.PlayingModeMenuInFreeMode.activeSelf);
		Do ("key escape");
		Assert.True (Gui.PlayingModeMenuInFreeMode.activeSelf);
		Assert.False (Gui.PlayingModeMenu.activeSelf);
	}
}
