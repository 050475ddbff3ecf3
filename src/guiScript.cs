/*
 * Drives the game's menus and in-game HUD from one scene-wide singleton. UI buttons call its
 * public methods to move between the main menu, mode selection, level play, free driving, pause,
 * level completion and game over. Update polls Escape, maps the player's speed onto six gauge
 * images and reapplies the saved control layout every frame. EscapeInt decides what Escape does in
 * menus, and mainState decides how pause and restart behave; pausing sets Time.timeScale to 0 and
 * resuming sets it back to 1. Level progress goes through LevelManager, per-level limits go to
 * ScoringScript, and the player object found in Awake is moved to the matching start point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Only one instance is expected per scene: Awake stores the newest one in a static field, which
/// other scripts and this class's own methods reach through GameMangInstance.
/// </summary>
public  class guiScript : MonoBehaviour {
	//Main Manue
	public GameObject CarFollowingCamera;
	public GameObject CameraAnimation;
	public GameObject MainMenu;
	public GameObject levelMenu;
	public GameObject PlayingModeMenu;
	public GameObject LevelCompleteMenu;
	public GameObject GameOverMenu;
	public GameObject PauseMenu;
	public GameObject GameModeMenu;
	public GameObject PlayingModeMenuInFreeMode;
	public GameObject FreeModeGameOverMenu;
	public GameObject QuitMenu;
	public GameObject ControlSettingMenu;
	public GameObject HowToPlayMenu;
	public GameObject CongratulationMenu;
	public GameObject FollowArrowMenu;
	public GameObject ViolationAreaForLevel;
	public GameObject ViolationAreaForFree;
	public GameObject FreeRestartButton;
	public GameObject FreeRenewLicenseButton;

	/// <summary>
	/// The object tagged Player, looked up once in Awake. Level changes and restarts move it by
	/// writing its transform directly, so a scene without that tag leaves this null.
	/// </summary>
	GameObject player;
	public  GameObject soundOffbtnForMenu;
	public GameObject[] LevelLocked;
	/// <summary>
	/// Both speed image arrays are indexed 0 to 5 every frame by the gauge methods, so each needs
	/// at least six entries.
	/// </summary>
	public GameObject [] SpeedChangImages;
	public GameObject [] FreeSpeedChangImages;


	//Controls
	public GameObject RightArrowRotation;
	public GameObject LeftArrowRotation;
	public GameObject FreeRightArrowRotation;
	public GameObject FreeLeftArrowRotation;
	public GameObject FreeForwardPaddle;
	public GameObject FreeReversePaddle;
	public GameObject ForwardPaddle;
	public GameObject ReversePaddle;
	public GameObject GreenCircle1;
	public GameObject GreenCircle2;
	public GameObject GrayCircle1;
	public GameObject GrayCircle2;
	public GameObject Coins;
	/// <summary>
	/// Every entry is reactivated on a free-mode restart or renewal, which brings back coins that
	/// were collected and switched off.
	/// </summary>
	public GameObject[] CoinsRegenerate;

	//Escape Key
	public int EscapeInt;

	//Text Variable Declaration
	//Play mode Scene
	public Text speedText;
	public Text scoreText;

	//Game Over 
	public Text GameOverReasonText;
	
	//TimeRemaining
	public Text RemainingTimeText;

	//Free Mode
	//Play mode Scene
	public Text FreeModeScoreText;
	public Text FreeModeSpeedText;
	public Text FreeModeViolationText;
	public Text FreeModeVioMessageText;
	public Text FreeModeGameOverScoreText;


	//Bool Variable Declaration;
	public int RotationControl;
	/// <summary>
	/// The pointer-down handlers below set these flags and the pointer-up handlers clear them, so
	/// each is true only while its HUD button is held.
	/// </summary>
	public bool keyPressedSpeed;
	public bool keyPressedRight;
	public bool keyPressedLeft;
	public bool keyPressedBrake;
	public bool FreeModePauseBool;
	public bool keyPressedReverse;

	/// <summary>
	/// In GAME or FREEMODE, true means the next Escape pauses and false means it resumes;
	/// gameOverPause must also be true for Escape to do either.
	/// </summary>
	public bool pauseMenuBool;
	public bool gameOverPause;
	/// <summary>
	/// True shows the forward paddle on both HUDs and false shows the reverse one; Update applies
	/// it every frame.
	/// </summary>
	public bool paddleForward;
	/// <summary>
	/// Set true by RenewLicenseFunction and never cleared in this class.
	/// </summary>
	public bool RenewLicenseButton;


	//Set playing mode as MAINMENU initially
	public MainState mainState;

	//main state here
	public enum MainState
	{
		MENU,
		LEVELMENU,
		GAME,
		GAMEOVER,
		PAUSE,
		LEVELCOMPLETE,
		LEVELMODE,
		FREEMODE,
	}

	static guiScript gameMangInstance;
	
	#region Class Refrenance
	/// <summary>
	/// Returns whichever instance ran Awake last, or null before any Awake has run.
	/// </summary>
	public static guiScript GameMangInstance{

		get{return gameMangInstance;}
	}

	void Awake()
	{		
		//Assign class refrenance
		gameMangInstance = this;
		// The lookup happens in Awake so the reference is ready before Start, Update or any button
		// handler uses it.
		player = GameObject.FindGameObjectWithTag ("Player");
	
	}
	#endregion
	// Use this for initialization
	void Start () {
		// Start puts the scene into its main-menu state: main menu shown, level menu hidden,
		// mainState MENU, EscapeInt 1 so Escape opens the quit panel, paddle forward, and both
		// violation areas hidden.
		AdsManager.Instance.ShowBannerAtBottom();

		Debug.Log ("start here");
		keyPressedRight = false;
		keyPressedLeft = false;
		keyPressedBrake = false;
		FreeModePauseBool = false;
		MainMenu.SetActive (true);
		levelMenu.SetActive (false);
		mainState = MainState.MENU;
		// Time.timeScale is global to the application rather than to a scene, so a 0 left by a
		// pause would otherwise carry into this scene.
		Time.timeScale = 1;
		// This 2 lasts only until the first Update, where RotationControlSettingFun overwrites it
		// from the saved preference.
		RotationControl = 2;
		EscapeInt = 1;
		paddleForward = true;
		ViolationAreaForLevel.SetActive (false);
		ViolationAreaForFree.SetActive (false);

	
		// Keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		}

  
	//Follow Arrow 
	public  void FollowArrowContFuntion()
	{	
		// Dismisses the arrow hint panel and changes nothing else.
		FollowArrowMenu.SetActive (false);
	}
	//Control setting
	public void RotationControlSettingFun()
	{
		//Get Setting 
		RotationControl = PlayerPrefs.GetInt ("ControlSetting");
	
		//TiltLeftRight
		if(RotationControl==1)
		{
	
			// Value 1, saved by ArrowLeftRightFun, shows the on-screen rotation arrows on both
			// HUDs and marks the first option circle green.
			RightArrowRotation.SetActive(true);
			LeftArrowRotation.SetActive(true);
			FreeRightArrowRotation.SetActive(true);
			FreeLeftArrowRotation.SetActive(true);
			GreenCircle1.SetActive(true);
			GrayCircle1.SetActive(false);
			GreenCircle2.SetActive(false);
			GrayCircle2.SetActive(true);
		}
		else if(RotationControl==2)
		{	
			
			// Value 2, saved by TiltLeftRightFun, hides the arrows on both HUDs and marks the
			// second option circle green instead.
			RightArrowRotation.SetActive(false);
			LeftArrowRotation.SetActive(false);
			FreeRightArrowRotation.SetActive(false);
			FreeLeftArrowRotation.SetActive(false);
			GreenCircle1.SetActive(false);
			GrayCircle1.SetActive(true);
			GreenCircle2.SetActive(true);
			GrayCircle2.SetActive(false);
		}
	}
	public void ArrowLeftRightFun()
	{
		// Saving the preference is enough, because the next Update reads it and switches the HUD.
		// EscapeInt goes back to 1 since the settings panel sits over the main menu.
		PlayerPrefs.SetInt("ControlSetting",1);
		ControlSettingMenu.SetActive(false);
		EscapeInt = 1;
	}
	public void TiltLeftRightFun()
	{
		PlayerPrefs.SetInt("ControlSetting",2);
		ControlSettingMenu.SetActive(false);
		EscapeInt = 1;
	}

	// Update is called once per frame
	void Update () {
		// Menu Escape handling runs first, then the speed gauges and control layout are refreshed,
		// then the in-play pause toggle and paddle display.
		EscapeFunction ();

		SpeedChangeImageFun ();
		FreeSpeedChangeImageFun ();
		RotationControlSettingFun ();

	
		// Pausing calls PauseInPlayingMood, which sets pauseMenuBool true, and the next line sets
		// it false so the following Escape takes the resume branch. Resuming does the reverse, so
		// each press flips between paused and playing.
		if (mainState == MainState.GAME) {
			if (pauseMenuBool == true && gameOverPause == true) {
				if (Input.GetKeyDown ("escape")) {
					PauseInPlayingMood ();
					pauseMenuBool = false;
				}
			}
			else if (pauseMenuBool == false && gameOverPause == true) {
				if (Input.GetKeyDown ("escape")) {
					PlayInPauseMode ();
					pauseMenuBool = true;
				}
			}
		}
		// The same toggle for free driving; PauseInPlayingMood and PlayInPauseMode choose the
		// free-mode HUD through FreeModePauseBool.
		if (mainState == MainState.FREEMODE) {
			if (pauseMenuBool == true && gameOverPause == true) {
				if (Input.GetKeyDown ("escape")) {
					PauseInPlayingMood ();
					pauseMenuBool = false;
				}
			}
			else if (pauseMenuBool == false && gameOverPause == true) {
				if (Input.GetKeyDown ("escape")) {
					PlayInPauseMode ();
					pauseMenuBool = true;
				}
			}
		}
		// Reapplying every frame keeps the four paddle objects in line with paddleForward,
		// whichever handler changed it.
		if (paddleForward == true) {
			ForwardPaddle.SetActive (true);
			FreeForwardPaddle.SetActive (true);
			ReversePaddle.SetActive (false);
			FreeReversePaddle.SetActive (false);
		}
		if (paddleForward == false) {
			ForwardPaddle.SetActive (false);
			FreeForwardPaddle.SetActive (false);
			ReversePaddle.SetActive (true);
			FreeReversePaddle.SetActive (true);
		}

	}
	/// <summary>
	/// Tapping the visible forward paddle switches to reverse, and ReversePaddleFun switches back.
	/// Each does nothing if the paddle is already in the other state.
	/// </summary>
	public void ForwardPaddleFun()
	{
		if (paddleForward == true) {
			paddleForward = false;   
		}
	}
	public void ReversePaddleFun()
	{
		if (paddleForward == false) {
			paddleForward = true;
		}
	}
	public void SoundBtnTap(){


	
				// The first game audio source's mute flag is the toggle's truth. The musicstate
				// preference written beside it (0 sound on, 1 muted) is what PlayInPauseMode and
				// RestartGame read later to decide on unmuting, and the sound-off icon shows
				// exactly when muted.
				if (soundScript.SoundInstance.gameAudio [0].mute == true) {
					PlayerPrefs.SetInt ("musicstate", 0);
					soundScript.SoundInstance.gameAudio [0].mute = false;

					soundOffbtnForMenu.SetActive (false);
				} else {
					PlayerPrefs.SetInt ("musicstate", 1);
					soundScript.SoundInstance.gameAudio [0].mute = true;
					soundOffbtnForMenu.SetActive (true);
				}






	}
	 /// <summary>
	 /// Opens the game mode menu and sets EscapeInt 2, so Escape returns to the main menu.
	 /// EscapeFunction also reuses it to step back from the level menu.
	 /// </summary>
	 public void Play()
	{	AdsManager.Instance.ShowInterstitial();
		GameModeMenu.SetActive (true);
		MainMenu.SetActive (false);
		mainState = MainState.LEVELMENU;
		EscapeInt = 2;

		CrossMarket.Hide ();
	}
	public void HowToPlayQuitFun()
	{
		// Closes the how-to-play panel from its button, showing an interstitial and the
		// cross-promotion ad again on the way back to the main menu.
		AdsManager.Instance.ShowInterstitial();
		HowToPlayMenu.SetActive (false);
		CrossMarket.Instance.ShowAd ();
		MainMenu.SetActive (true);
		
	}

	/// <summary>
	/// EscapeInt 5 lets Escape close the panel; CrossMarket stays hidden while it is open.
	/// </summary>
	public void HowToPlayShowFun()
	{
		HowToPlayMenu.SetActive (true);
		EscapeInt = 5;
		CrossMarket.Hide ();
		MainMenu.SetActive (false);
	}
	/// <summary>
	/// The checks are separate ifs, but they run in order 1 to 5 and every transition only lowers
	/// EscapeInt (3 to 2, 2 to 1, 4 to 1, 5 to 1). A value set during this call is therefore never
	/// matched later in the same frame, so one press moves back exactly one menu. Reordering the
	/// checks would let Input.GetKeyDown, which stays true for the whole frame, cascade through
	/// several menus.
	/// </summary>
	public void EscapeFunction()
	{
		// At the main menu, Escape opens the quit confirmation panel instead of quitting;
		// QuitYesFunction and QuitNoFunction handle its buttons.
		if (EscapeInt == 1) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				AdsManager.Instance.ShowInterstitial();
				MainMenu.SetActive (false);
				QuitMenu.SetActive (true);
			}
		}
	
		if (EscapeInt == 2) {
			if (Input.GetKeyDown (KeyCode.Escape)) {

				MainMenu.SetActive (true);
				GameModeMenu.SetActive (false);
				CrossMarket.Instance.ShowAd ();
				EscapeInt = 1;
			}
		}
		// Play shows the game mode menu and sets EscapeInt to 2, so this step backs out of the
		// level menu to mode selection.
		if (EscapeInt == 3) {
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Play();
				levelMenu.SetActive(false);
				
			}
		}
		if (EscapeInt == 4) {
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				ControlSettingMenu.SetActive(false);
				EscapeInt = 1;
			}
		}
		if (EscapeInt == 5) {
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				HowToPlayMenu.SetActive(false);
				MainMenu.SetActive(true);
				EscapeInt = 1;
			}
		}

	}
	/// <summary>
	/// Starts level play from the level menu. It swaps the animated menu camera for the follow
	/// camera, shows the level HUD and sets mainState GAME so that Update's pause toggle applies.
	/// It does not place the player or set level limits.
	/// </summary>
	public  void StartGame()
	{
		AdsManager.Instance.HideBanner();


		PlayingModeMenu.SetActive (true);
		CarFollowingCamera.SetActive (true);
		CameraAnimation.SetActive (false);

		levelMenu.SetActive (false);
		mainState = MainState.GAME;
		CrossMarket.Hide();

	

	}
	/// <summary>
	/// Maps the player's speed to one gauge image, or none at zero. Speed 0 hides all; up to 1
	/// shows index 0; up to 3, index 1; up to 5, index 2; up to 7, index 3; up to 9, index 4;
	/// anything above shows index 5. Example: speed 4 fails &lt;= 1 and &lt;= 3 and passes &lt;= 5,
	/// so only SpeedChangImages[2] is active. A negative speed passes &lt;= 1 and lands on index 0.
	/// </summary>
	public void SpeedChangeImageFun()
	{
		if(Player.PlayerScript.speed == 0){
			SpeedChangImages[0].SetActive(false);
			SpeedChangImages[1].SetActive(false);
			SpeedChangImages[2].SetActive(false);
			SpeedChangImages[3].SetActive(false);
			SpeedChangImages[4].SetActive(false);
			SpeedChangImages[5].SetActive(false);
		}else if(Player.PlayerScript.speed <= 1){
			SpeedChangImages[0].SetActive(true);
			SpeedChangImages[1].SetActive(false);
			SpeedChangImages[2].SetActive(false);
			SpeedChangImages[3].SetActive(false);
			SpeedChangImages[4].SetActive(false);
			SpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 20");
		}else if(Player.PlayerScript.speed <= 3){
			SpeedChangImages[0].SetActive(false);
			SpeedChangImages[1].SetActive(true);
			SpeedChangImages[2].SetActive(false);
			SpeedChangImages[3].SetActive(false);
			SpeedChangImages[4].SetActive(false);
			SpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 40");
		}else if(Player.PlayerScript.speed <= 5){
			SpeedChangImages[0].SetActive(false);
			SpeedChangImages[1].SetActive(false);
			SpeedChangImages[2].SetActive(true);
			SpeedChangImages[3].SetActive(false);
			SpeedChangImages[4].SetActive(false);
			SpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 60");
		}else if(Player.PlayerScript.speed <= 7){
			SpeedChangImages[0].SetActive(false);
			SpeedChangImages[1].SetActive(false);
			SpeedChangImages[2].SetActive(false);
			SpeedChangImages[3].SetActive(true);
			SpeedChangImages[4].SetActive(false);
			SpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 80");
		}else if(Player.PlayerScript.speed <= 9){
			SpeedChangImages[0].SetActive(false);
			SpeedChangImages[1].SetActive(false);
			SpeedChangImages[2].SetActive(false);
			SpeedChangImages[3].SetActive(false);
			SpeedChangImages[4].SetActive(true);
			SpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 100");
		}else if(Player.PlayerScript.speed <= 10 ||  Player.PlayerScript.speed > 10){
			SpeedChangImages[0].SetActive(false);
			SpeedChangImages[1].SetActive(false);
			SpeedChangImages[2].SetActive(false);
			SpeedChangImages[3].SetActive(false);
			SpeedChangImages[4].SetActive(false);
			SpeedChangImages[5].SetActive(true);
			Debug.Log("Speed 120");
		}


	}
	/// <summary>
	/// Applies the same mapping as SpeedChangeImageFun to the free-mode HUD. Both run every frame
	/// regardless of mode, so both arrays must be assigned.
	/// </summary>
	public void FreeSpeedChangeImageFun()
	{
		if(Player.PlayerScript.speed == 0){
			FreeSpeedChangImages[0].SetActive(false);
			FreeSpeedChangImages[1].SetActive(false);
			FreeSpeedChangImages[2].SetActive(false);
			FreeSpeedChangImages[3].SetActive(false);
			FreeSpeedChangImages[4].SetActive(false);
			FreeSpeedChangImages[5].SetActive(false);
		}else if(Player.PlayerScript.speed <= 1){
			FreeSpeedChangImages[0].SetActive(true);
			FreeSpeedChangImages[1].SetActive(false);
			FreeSpeedChangImages[2].SetActive(false);
			FreeSpeedChangImages[3].SetActive(false);
			FreeSpeedChangImages[4].SetActive(false);
			FreeSpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 20");
		}else if(Player.PlayerScript.speed <= 3){
			FreeSpeedChangImages[0].SetActive(false);
			FreeSpeedChangImages[1].SetActive(true);
			FreeSpeedChangImages[2].SetActive(false);
			FreeSpeedChangImages[3].SetActive(false);
			FreeSpeedChangImages[4].SetActive(false);
			FreeSpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 40");
		}else if(Player.PlayerScript.speed <= 5){
			FreeSpeedChangImages[0].SetActive(false);
			FreeSpeedChangImages[1].SetActive(false);
			FreeSpeedChangImages[2].SetActive(true);
			FreeSpeedChangImages[3].SetActive(false);
			FreeSpeedChangImages[4].SetActive(false);
			FreeSpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 60");
		}else if(Player.PlayerScript.speed <= 7){
			FreeSpeedChangImages[0].SetActive(false);
			FreeSpeedChangImages[1].SetActive(false);
			FreeSpeedChangImages[2].SetActive(false);
			FreeSpeedChangImages[3].SetActive(true);
			FreeSpeedChangImages[4].SetActive(false);
			FreeSpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 80");
		}else if(Player.PlayerScript.speed <= 9){
			FreeSpeedChangImages[0].SetActive(false);
			FreeSpeedChangImages[1].SetActive(false);
			FreeSpeedChangImages[2].SetActive(false);
			FreeSpeedChangImages[3].SetActive(false);
			FreeSpeedChangImages[4].SetActive(true);
			FreeSpeedChangImages[5].SetActive(false);
			Debug.Log("Speed 100");
		}else if(Player.PlayerScript.speed <= 10 || Player.PlayerScript.speed > 10){
			FreeSpeedChangImages[0].SetActive(false);
			FreeSpeedChangImages[1].SetActive(false);
			FreeSpeedChangImages[2].SetActive(false);
			FreeSpeedChangImages[3].SetActive(false);
			FreeSpeedChangImages[4].SetActive(false);
			FreeSpeedChangImages[5].SetActive(true);
			Debug.Log("Speed 120");
		}
		
		
	}

	//Control Setting
	public void  ControlSettingFun()
		{
			// Opens the control settings panel over the main menu; EscapeInt 4 makes Escape close
			// it, and CrossMarket is hidden meanwhile.
			ControlSettingMenu.SetActive (true);
			EscapeInt = 4;
		CrossMarket.Hide ();

	}
	//Control Setting EXit
	public void ControlSettingExitFun()
	{
		// Closes the panel from its button and restores the cross-promotion ad. EscapeInt returns
		// to 1 so Escape again opens the quit panel.
		ControlSettingMenu.SetActive (false);
		CrossMarket.Instance.ShowAd ();
		EscapeInt = 1;

	}

	//Pause Mood
	public void PauseInPlayingMood()
	{
		// Game time freezes through Time.timeScale 0, which stops anything scaled by game time
		// while UI buttons keep responding. The level HUD is always hidden, and the free HUD too
		// once FreeMode has set FreeModePauseBool. Music is muted here regardless of the saved
		// preference.
		AdsManager.Instance.ShowInterstitial();

		AdsManager.Instance.ShowBannerAtBottom();

		CrossMarket.Hide ();
		pauseMenuBool = true;
		PauseMenu.SetActive (true);
		PlayingModeMenu.SetActive (false);
		Time.timeScale = 0;
		if(FreeModePauseBool == true)
		{
			PlayingModeMenu.SetActive (false);
			PlayingModeMenuInFreeMode.SetActive (false);
			PauseMenu.SetActive (true);
		}
		soundScript.SoundInstance.gameAudio [0].mute = true;
	}
	public void PlayInPauseMode()
	{
		// Reverses PauseInPlayingMood: timeScale goes back to 1 and the level HUD returns, swapped
		// for the free HUD when FreeModePauseBool is set. Music is unmuted only if musicstate
		// exists and is 0; with no saved preference it stays muted.
		AdsManager.Instance.HideBanner();

		CrossMarket.Hide ();
		PlayingModeMenu.SetActive (true);
		PauseMenu.SetActive (false);
		Time.timeScale = 1;
		if(FreeModePauseBool == true)
		{
			PlayingModeMenu.SetActive (false);
			PlayingModeMenuInFreeMode.SetActive (true);
			PauseMenu.SetActive (false);
		
		}
		if(PlayerPrefs.HasKey("musicstate"))
		{
			if(PlayerPrefs.GetInt("musicstate")==0)
			{
				soundScript.SoundInstance.gameAudio[0].mute = false;
			}
		}


	}

	//LevelComplete Scene

	public  void GoToNextLevel()
	{
		// Advances levelState one step and sets up the new level. currLevel becomes its 1-based
		// number, the player moves to startPoints[currLevel - 1], that level's end point is
		// enabled, and the violation limit and timer go to ScoringScript. Example: from Level3,
		// currLevel becomes 4, the player goes to startPoints[3], the limit is 3 and the timer 70.
		AdsManager.Instance.HideBanner();

		// Held-input flags are cleared so the new level starts with no input latched from the
		// previous one.
		keyPressedRight = false;
		keyPressedLeft = false;


		GameMangInstance.keyPressedSpeed = false;

		LevelCompleteMenu.SetActive (false);
		

		// Restores normal game time before play resumes.
		Time.timeScale = 1;

		
		PlayingModeMenu.SetActive (true);
		// The limit is zeroed first, so if levelState matches none of the branches below it stays
		// 0 and nothing else changes.
		ScoringScript.ScoringInstance.limitOfViolations = 0;
		Player.PlayerScript.ViolationMessage.text = string.Empty;
			// Violation limits fall from 4 at level 2 to 0 at levels 9 and 10, and timers range
			// from 80 down to 30 seconds.
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level1) {
				LevelManager.Instance.currLevel = 2;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level2;
				
				player.transform.position = LevelManager.Instance.startPoints [1].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [1].transform.forward;
				
				ScoringScript.ScoringInstance.limitOfViolations = 4;
				ScoringScript.ScoringInstance.SecondsRemainig = 80;
			LevelManager.Instance.endPoints [1].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level2) {
				LevelManager.Instance.currLevel = 3;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level3;
				
				player.transform.position = LevelManager.Instance.startPoints [2].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [2].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations = 3;
				ScoringScript.ScoringInstance.SecondsRemainig = 80;
			LevelManager.Instance.endPoints [2].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level3) {
				LevelManager.Instance.currLevel = 4;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level4;

				player.transform.position = LevelManager.Instance.startPoints [3].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [3].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations = 3;
				ScoringScript.ScoringInstance.SecondsRemainig = 70;
			LevelManager.Instance.endPoints [3].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level4) {
				LevelManager.Instance.currLevel = 5;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level5;

				player.transform.position = LevelManager.Instance.startPoints [4].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [4].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations = 2;
				ScoringScript.ScoringInstance.SecondsRemainig = 60;
			LevelManager.Instance.endPoints [4].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level5) {
				LevelManager.Instance.currLevel = 6;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level6;

				player.transform.position = LevelManager.Instance.startPoints [5].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [5].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations = 2;
				ScoringScript.ScoringInstance.SecondsRemainig = 50;
			LevelManager.Instance.endPoints [5].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level6) {
				LevelManager.Instance.currLevel = 7;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level7;

				player.transform.position = LevelManager.Instance.startPoints [6].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [6].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations =1;
				ScoringScript.ScoringInstance.SecondsRemainig = 50;
			LevelManager.Instance.endPoints [6].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level7) {
				LevelManager.Instance.currLevel = 8;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level8;

				player.transform.position = LevelManager.Instance.startPoints [7].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [7].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations = 1;
				ScoringScript.ScoringInstance.SecondsRemainig = 40;
			LevelManager.Instance.endPoints [7].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level8) {
				LevelManager.Instance.currLevel = 9;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level9;

				player.transform.position = LevelManager.Instance.startPoints [8].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [8].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations = 0;
				ScoringScript.ScoringInstance.SecondsRemainig = 50;
			LevelManager.Instance.endPoints [8].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level9) {
				LevelManager.Instance.currLevel = 10;
				LevelManager.Instance.levelState = LevelManager.LevelState.Level10;


				player.transform.position = LevelManager.Instance.startPoints [9].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [9].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations =0;
				ScoringScript.ScoringInstance.SecondsRemainig = 30;
			LevelManager.Instance.endPoints [9].SetActive (true);
			} else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level10) {
			
				// Level10 has no successor, so completing it replays level 10 from startPoints[9]
				// with the same limit and timer.
				LevelManager.Instance.currLevel = 10;


				player.transform.position = LevelManager.Instance.startPoints [9].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [9].transform.forward;

				ScoringScript.ScoringInstance.limitOfViolations = 0;
				ScoringScript.ScoringInstance.SecondsRemainig = 30;
			LevelManager.Instance.endPoints [9].SetActive (true);
			}
			
	
	}
	//Controll Event from Buttom of Playing mod
	public void KeyDownEvent()
	{
		
		// Pointer-down and pointer-up handlers come in pairs for speed, reverse, right, left and
		// brake; each pair sets one flag while its button is held and clears it on release.
		keyPressedSpeed = true;

	}
	public void KeyUpEvent()
	{
		keyPressedSpeed = false;	
	}
	public void KeyDownEventForReverse()
	{

		keyPressedReverse = true;
		
	}
	public void KeyUpEventForReverse()
	{
		keyPressedReverse = false;	
	}
	public void KeyDownRightRotation()
	{
		keyPressedRight = true;
		
	}
	
	public void KeyUpRightRotation()
	{
		keyPressedRight = false;	
	}
	public void KeyDownLeftRotation()
	{
		keyPressedLeft = true;
		
	}
	
	public void KeyUpLeftRotation()
	{
		keyPressedLeft = false;	
	}
	public void KeyDownBrake()
	{
		keyPressedBrake = true;
		
	}
	
	public void KeyUpBrake()
	{
		keyPressedBrake = false;	
	}
	
	//----------//
	//Game Over//
	//---------//
	
	//Restart The level 
	public void RestartGame()
	{	

		// Restarts the current level or free-drive session without reloading the scene. Held
		// inputs are cleared, speed is zeroed, the pause and level-complete panels are hidden and
		// time is unfrozen, then mainState picks which reset runs.
		AdsManager.Instance.HideBanner();
		CrossMarket.Hide ();
		GameMangInstance.keyPressedSpeed = false;
		keyPressedRight = false;
		keyPressedLeft = false;

		Debug.Log ("Restart");
		Player.PlayerScript.speed = 0;
		PauseMenu.SetActive (false);
		LevelCompleteMenu.SetActive (false);

		Time.timeScale = 1;

		// The end point is chosen from currLevel, while the start point, limit and timer come from
		// levelState, so the two must agree; GoToNextLevel keeps them in step.
		if(mainState == MainState.GAME)
		{
			PlayingModeMenu.SetActive (true);
			GameOverMenu.SetActive (false);
			// Completing the level turned every end point off; the replay needs its own back.
			LevelManager.Instance.endPoints [LevelManager.Instance.currLevel - 1].SetActive (true);
			
			// These level 1 values, 5 violations and 100 seconds, are set only here in this class.
			// The checks are independent ifs, but at most one matches because levelState holds a
			// single value.
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level1) {
				
				
				player.transform.position = LevelManager.Instance.startPoints [0].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [0].transform.forward;
				
				ScoringScript.ScoringInstance.limitOfViolations = 5;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level2) {
				
				player.transform.position = LevelManager.Instance.startPoints [1].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [1].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 4;
				ScoringScript.ScoringInstance.SecondsRemainig = 80;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level3) {
				
				player.transform.position = LevelManager.Instance.startPoints [2].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [2].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 3;
				ScoringScript.ScoringInstance.SecondsRemainig = 80;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level4) {
				
				player.transform.position = LevelManager.Instance.startPoints [3].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [3].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 3;
				ScoringScript.ScoringInstance.SecondsRemainig = 70;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level5) {
				
				player.transform.position = LevelManager.Instance.startPoints [4].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [4].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 2;
				ScoringScript.ScoringInstance.SecondsRemainig = 60;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level6) {
				
				player.transform.position = LevelManager.Instance.startPoints [5].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [5].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 2;
				ScoringScript.ScoringInstance.SecondsRemainig = 50;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level7) {
				
				player.transform.position = LevelManager.Instance.startPoints [6].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [6].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations =1;
				ScoringScript.ScoringInstance.SecondsRemainig = 50;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level8) {
				
				player.transform.position = LevelManager.Instance.startPoints [7].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [7].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 1;
				ScoringScript.ScoringInstance.SecondsRemainig = 40;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level9) {
				
				player.transform.position = LevelManager.Instance.startPoints [8].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [8].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 0;
				ScoringScript.ScoringInstance.SecondsRemainig = 50;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
			if (LevelManager.Instance.levelState == LevelManager.LevelState.Level10) {
				
				player.transform.position = LevelManager.Instance.startPoints [9].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints [9].transform.forward;
				ScoringScript.ScoringInstance.limitOfViolations = 0;
				ScoringScript.ScoringInstance.SecondsRemainig = 30;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				
			}
		}
		// Free-mode reset: the player returns to the object tagged FreeModePosition, the score
		// counter goes to 0 and the violation counter to 10, the violation message is cleared and
		// every coin in CoinsRegenerate is reactivated.
		if (mainState == MainState.FREEMODE) {
			PlayingModeMenuInFreeMode.SetActive (true);
			FreeModeGameOverMenu.SetActive(false);
			GameObject.FindGameObjectWithTag("Coins").SetActive(true);
			player.transform.position = GameObject.FindGameObjectWithTag ("FreeModePosition").transform.position;
			player.transform.forward = GameObject.FindGameObjectWithTag ("FreeModePosition").transform.forward;
			ScoringScript.ScoringInstance.FreeModeScoreIncr = 0;
			ScoringScript.ScoringInstance.FreeModeViolationIncr = 10;
			GameMangInstance.FreeModeVioMessageText.text = string.Empty;
			for(int i = 0 ; i < GameMangInstance.CoinsRegenerate.Length ; i++){
				GameMangInstance.CoinsRegenerate[i].SetActive(true);
			}

		}

		// Music comes back only when the saved preference says sound on, the same rule
		// PlayInPauseMode uses after a pause muted it.
		if(PlayerPrefs.HasKey("musicstate"))
		{
			if(PlayerPrefs.GetInt("musicstate")==0)
			{
				soundScript.SoundInstance.gameAudio[0].mute = false;
			}
		}
	}


	/// Funciton to RenewLicense Button
	public void RenewLicenseFunction()
	{
		// Runs the same reset as RestartGame's free-mode branch, without checking mainState and
		// without hiding the banner, then sets RenewLicenseButton.
		CrossMarket.Hide ();
		GameMangInstance.keyPressedSpeed = false;
		keyPressedRight = false;
		keyPressedLeft = false;
		
		Debug.Log ("Restart");
		Player.PlayerScript.speed = 0;
		PauseMenu.SetActive (false);
		LevelCompleteMenu.SetActive (false);
		
		Time.timeScale = 1;

			PlayingModeMenuInFreeMode.SetActive (true);
			FreeModeGameOverMenu.SetActive(false);
			GameObject.FindGameObjectWithTag("Coins").SetActive(true);
			player.transform.position = GameObject.FindGameObjectWithTag ("FreeModePosition").transform.position;
			player.transform.forward = GameObject.FindGameObjectWithTag ("FreeModePosition").transform.forward;
			ScoringScript.ScoringInstance.FreeModeScoreIncr = 0;
			ScoringScript.ScoringInstance.FreeModeViolationIncr = 10;
			GameMangInstance.FreeModeVioMessageText.text = string.Empty;
			for(int i = 0 ; i < GameMangInstance.CoinsRegenerate.Length ; i++){
				GameMangInstance.CoinsRegenerate[i].SetActive(true);
			}
		
		
		if(PlayerPrefs.HasKey("musicstate"))
		{
			if(PlayerPrefs.GetInt("musicstate")==0)
			{
				soundScript.SoundInstance.gameAudio[0].mute = false;
			}
		}
		RenewLicenseButton = true;
	}
	//Go To Main Menu from GameOVer Scene
	public  void MainMenuFunction()
	{
		// Application.LoadLevel reloads the named scene, whose Start then rebuilds the main menu;
		// the statements after it still run on the current objects. Setting Time.timeScale to 1
		// matters because the value is global and a paused game would otherwise stay frozen after
		// the reload.
		AdsManager.Instance.ShowInterstitial();
		AdsManager.Instance.ShowBannerAtBottom();

		Application.LoadLevel ("GampePlayScene");
		LevelCompleteMenu.SetActive (false);
		


		Time.timeScale = 1;
		mainState = MainState.MENU;
		CrossMarket.Instance.ShowAd ();
	}


	

	//Quit Scene
	public void QuitYesFunction()
	{
		// Ends the application; the quit panel's Yes button is its only caller here.
		Application.Quit ();
	}
	public void QuitNoFunction()
	{
		// Closes the quit confirmation and shows the main menu again with time running. EscapeInt
		// is still 1, so another Escape reopens the confirmation.
		AdsManager.Instance.ShowInterstitial();

		QuitMenu.SetActive (false);
		pauseMenuBool = true;
		MainMenu.SetActive (true);
		Time.timeScale = 1;
	}
	public void QuitRateFunction()
	{
		// Hands a fixed store address to Application.OpenURL and records nothing about the result.
		Application.OpenURL("market://details?id=com.example.bus.simulator.free.apps");
	}



	//Game Mode
	public void LevelMode()
	{
		// Moves from the game mode menu to the level menu and sets EscapeInt 3. The Coins-tagged
		// object, which FreeMode enables, is switched off; FindWithTag returns only an active
		// object, so one must be active at this point.
		EscapeInt = 3;
		GameModeMenu.SetActive (false);
		levelMenu.SetActive (true);
		GameObject.FindWithTag ("Coins").SetActive (false);
	}
	public void FreeMode()
	{
		// Starts free driving straight from the game mode menu. FreeModePauseBool routes later
		// pause and resume to the free HUD, the follow camera replaces the menu camera, and
		// mainState FREEMODE enables the pause toggle and the free-mode restart.
		FreeModePauseBool = true;
		GameModeMenu.SetActive (false);
		PlayingModeMenu.SetActive (false);
		PlayingModeMenuInFreeMode.SetActive (true);
		CarFollowingCamera.SetActive (true);
		CameraAnimation.SetActive (false);
		// FindWithTag returns a single object, so only one active object each tagged EndPoint,
		// LevelPoints and Arrow is switched off.
		GameObject.FindWithTag ("EndPoint").SetActive (false);
		mainState = MainState.FREEMODE;
		GameObject.FindWithTag ("LevelPoints").SetActive (false);
		GameObject.FindGameObjectWithTag ("Arrow").SetActive (false);
		Coins.SetActive (true);
	}


	//Move to Other Apps

	public void MoreApps()
	{
		// Hands a fixed address to Application.OpenURL, like QuitRateFunction.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	public void share()
	{
	}
}
