// The scene GampePlayScene as the editor holds it, built in code: every object that a script looks up
// or holds in a field, wired as the inspector would.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is the SceneLoader. Engine.LoadScene clears every object first, so each call makes the
/// whole scene again with fresh scripts, which Engine wakes only after Build returns.
/// </summary>
public static class Scene {

	// The HUD and menu parts that sit inside another object, each group under its first name.
	static readonly string[][] Inside = {
		new[] { "PlayingModeMenu", "speedText", "scoreText", "RemainingTimeText", "ViolationMessage", "ViolationAreaForLevel",
			"ForwardPaddle", "ReversePaddle", "RightArrowRotation", "LeftArrowRotation" },
		new[] { "PlayingModeMenuInFreeMode", "FreeModeScoreText", "FreeModeSpeedText", "FreeModeViolationText", "FreeModeVioMessageText",
			"ViolationAreaForFree", "FreeForwardPaddle", "FreeReversePaddle", "FreeRightArrowRotation", "FreeLeftArrowRotation" },
		new[] { "GameOverMenu", "GameOverReasonText" },
		new[] { "FreeModeGameOverMenu", "FreeModeGameOverScoreText", "FreeRestartButton", "FreeRenewLicenseButton" },
		new[] { "ControlSettingMenu", "GreenCircle1", "GreenCircle2", "GrayCircle1", "GrayCircle2" },
		new[] { "MainMenu", "soundOffbtnForMenu" },
	};

	public static void Build (string name) {
		var manager = new GameObject ("GameManager");
		var gui = manager.AddComponent<guiScript> ();
		var levels = manager.AddComponent<LevelManager> ();
		var scoring = manager.AddComponent<ScoringScript> ();
		var sound = manager.AddComponent<soundScript> ();
		// AudioSource.Play prints a source's index on its object, so "AudioSource 2 plays" means
		// the third of these.
		sound.gameAudio = new[] { manager.AddComponent<AudioSource> (), manager.AddComponent<AudioSource> (), manager.AddComponent<AudioSource> () };
		// These match level 1's limit of 5 and its 100 seconds in the tests' Levels table.
		scoring.limitOfViolations = 5;
		scoring.SecondsRemainig = 100;
		scoring.FreeModeViolationIncr = 10;
		gui.pauseMenuBool = true;
		gui.gameOverPause = true;

		var freeModePosition = Tagged ("FreeModePosition", "FreeModePosition");
		freeModePosition.transform.position = new Vector3 (0, 0, -100);
		var bus = Tagged ("PlayerCar", "Player");
		// The bus starts on the free mode position, z = -100.
		bus.transform.position = freeModePosition.transform.position;
		// The controller is the Collider that the enter, stay and exit commands hand over for
		// PlayerCar.
		bus.AddComponent<CharacterController> ();
		var player = bus.AddComponent<Player> ();
		player.maxSpeed = 10;
		player.minSpeed = -3;
		player.reverseSpeed = 3;
		player.positiveAcc = 4;
		player.brakeAcc = 6;
		player.friction = 2;
		player.fastBrake = 10;
		player.rotationSpeed = 60;
		player.rotationSpeedAbove20 = 50;
		player.rotationSpeedAbove40 = 45;
		player.rotationSpeedAbove60 = 40;
		player.rotationSpeedAbove80 = 35;
		player.ViolationMessage = new GameObject ("ViolationMessage").AddComponent<Text> ();

		// Each GameObject and Text field of guiScript gets an object of its name; menus start hidden.
		foreach (var field in typeof (guiScript).GetFields ()) {
			if (field.FieldType == typeof (GameObject)) {
				var ui = new GameObject (field.Name);
				// A name ending in Menu starts inactive, so GameOverMenu is hidden while
				// ForwardPaddle stays active.
				ui.SetActive (!field.Name.EndsWith ("Menu"));
				field.SetValue (gui, ui);
			} else if (field.FieldType == typeof (Text)) {
				field.SetValue (gui, new GameObject (field.Name).AddComponent<Text> ());
			}
		}
		// Neither name ends in Menu, so both are hidden here by hand.
		gui.PlayingModeMenuInFreeMode.SetActive (false);
		gui.CarFollowingCamera.SetActive (false);
		foreach (var group in Inside) {
			// Reparenting must follow the field loop, which made these objects; Engine.Find
			// returns the first object of that name.
			foreach (var part in group.Skip (1)) Engine.Find (part).transform.parent = Engine.Find (group[0]).transform;
		}
		// Row numbers its children from 1: LevelLocked1 to LevelLocked9 under levelMenu.
		gui.LevelLocked = Row ("LevelLocked", 9, gui.levelMenu);
		gui.SpeedChangImages = Row ("SpeedChangImages", 6, gui.PlayingModeMenu);
		gui.FreeSpeedChangImages = Row ("FreeSpeedChangImages", 6, gui.PlayingModeMenuInFreeMode);

		var levelPoints = Tagged ("LevelPoints", "LevelPoints");
		var endPoints = Tagged ("EndPoints", "EndPoint");
		levels.startPoints = new GameObject[10];
		levels.endPoints = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			levels.startPoints[i] = Child ("StartPoint" + (i + 1), levelPoints);
			// StartPoint n sits at x = 100n and faces 10(n - 1) degrees; StartPoint3 is at (300,
			// 0, 0) facing 20.
			levels.startPoints[i].transform.position = new Vector3 (100 * (i + 1), 0, 0);
			levels.startPoints[i].transform.localEulerAngles = new Vector3 (0, 10 * i, 0);
			levels.endPoints[i] = Child ("EndPoint" + (i + 1), endPoints);
			// Each end point is 400 ahead of its start along z.
			levels.endPoints[i].transform.position = new Vector3 (100 * (i + 1), 0, 400);
			levels.endPoints[i].AddComponent<LevelCompleteScript> ();
		}
		Tagged ("Arrow", "Arrow");

		// Tagged so that a lookup by tag finds it, but only while it is active.
		gui.Coins.tag = "Coins";
		gui.CoinsRegenerate = Row ("Coin", 3, gui.Coins);
		foreach (var coin in gui.CoinsRegenerate) coin.AddComponent<CollectCoins> ();
		new GameObject ("CoinGenerator").AddComponent<CoinGenerator> ();
		// The speeding tests drive above and below this limit of 5.
		new GameObject ("SpeedZone").AddComponent<SpeedLimitScript> ().SpeedLimit = 5;
		new GameObject ("RoadEdge").AddComponent<ExitRoadScript> ();

		var trafficCar = new GameObject ("TrafficCar");
		var driving = trafficCar.AddComponent<AICarMovement> ();
		driving.speed = 5;
		driving.rotationSpeed = 30;
		trafficCar.AddComponent<AiCarViolation> ();
		// The sensor is a child of the car, so the trigger commands target TurnSensor, with
		// TurnCollider's collider as the other side.
		Child ("TurnSensor", trafficCar).AddComponent<AlCarTurnCollider> ();
		Tagged ("TurnCollider", "TurnCollider").AddComponent<Collider> ();
		Tagged ("Wall1", "Wall1");

		// CameraAnimation came from the guiScript field loop, so it exists by now.
		var intro = gui.CameraAnimation.AddComponent<CamMvmBfrStrt> ();
		intro.SpeedOfCam = 2;
		intro.CamRotationSpeed = 5;
		intro.turnRight = 1;
	}

	static GameObject Tagged (string name, string tag) {
		var made = new GameObject (name);
		made.tag = tag;
		return made;
	}

	static GameObject Child (string name, GameObject parent) {
		var made = new GameObject (name);
		made.transform.parent = parent.transform;
		return made;
	}

	static GameObject[] Row (string name, int count, GameObject parent) {
		// For example, Row ("Coin", 3, coins) gives Coin1, Coin2 and Coin3 under coins.
		return Enumerable.Range (1, count).Select (i => Child (name + i, parent)).ToArray ();
	}
}
