/*
 * Keeps the run's counters and ends the run when they run out, working from Update according to
 * guiScript's mainState. In GAME it counts SecondsRemainig down and checks for game over, then
 * writes speed, remaining allowance and time to the HUD. In FREEMODE it updates the free-mode HUD
 * and ends play when FreeModeViolationIncr drops below zero. Trigger scripts change these counters
 * directly through ScoringInstance, which is set in Awake, and LevelManager.SetLevel seeds the
 * level values.
 */
using UnityEngine;

public class ScoringScript : MonoBehaviour {

	public int limitOfViolations;
	float shownSpeed;
	public float SecondsRemainig;
	public int FreeModeScoreIncr;
	public int FreeModeViolationIncr;

	static ScoringScript scoringInstance;
	public static ScoringScript ScoringInstance
	{
		get
		{
			return scoringInstance;
		}
	}
	
	void Awake()
	{
		scoringInstance = this;
	}

	void Start () {
	
	}
	
	void Update() 
	{
		if(guiScript.GameMangInstance.mainState == guiScript.MainState.GAME){
			GameOver();
			MainDisplayRelatedToPlayer();
		}
		
		if(guiScript.GameMangInstance.mainState == guiScript.MainState.FREEMODE){
			PlayerInFreeMode();
			guiScript.GameMangInstance.EscapeInt = 0;
		}
	}

	public void MainDisplayRelatedToPlayer()
	{
		// Example: speed -2.34 shows as 23, since the value is scaled by 10, made positive and
		// rounded by F0.
		shownSpeed = Player.PlayerScript.speed * 10;
		shownSpeed = Mathf.Abs(shownSpeed);
		guiScript.GameMangInstance.speedText.text = shownSpeed.ToString("F0");
		guiScript.GameMangInstance.scoreText.text = limitOfViolations.ToString();
		guiScript.GameMangInstance.RemainingTimeText.text = SecondsRemainig.ToString ("F0");
	}

	public void GameOver()
	{
		// Time.deltaTime is scaled, so once game over sets timeScale to 0 the countdown stops. The
		// condition stays true, though, and this block repeats every frame while mainState is
		// GAME.
		SecondsRemainig -= Time.deltaTime;
		if(SecondsRemainig <= 0)
		{
			SecondsRemainig = 0;
			guiScript.GameMangInstance.GameOverMenu.SetActive (true);
			guiScript.GameMangInstance.PlayingModeMenu.SetActive (false);
			guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Limit of Time";
			Time.timeScale = 0;
			Player.PlayerScript.speed = 0;
			guiScript.GameMangInstance.gameOverPause = false;
			guiScript.GameMangInstance.keyPressedRight = false;
			guiScript.GameMangInstance.keyPressedLeft = false;
		}
		
		// Game over comes one violation past the allowance: with an allowance of 2, the third
		// violation makes it -1. Clamping to 0 keeps the HUD from showing a negative count.
		if(limitOfViolations < 0)
		{
			limitOfViolations = 0;
			Player.PlayerScript.speed = 0;
			guiScript.GameMangInstance.GameOverMenu.SetActive (true);
			guiScript.GameMangInstance.PlayingModeMenu.SetActive (false);
			guiScript.GameMangInstance.keyPressedRight = false;
			guiScript.GameMangInstance.keyPressedLeft = false;
			Time.timeScale = 0;
			// Only the reason text depends on levelState, and levels 6, 9 and 10 use different
			// wording.
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level1){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level2){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level3){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level4){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level5){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level6){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due To More Than 2 Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level7){	
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level8){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level9){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violation";
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level10){
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violation";
			}

			guiScript.GameMangInstance.gameOverPause = false;
		}
		
	}

	public void PlayerInFreeMode()
	{
		shownSpeed = Player.PlayerScript.speed * 10;
		shownSpeed = Mathf.Abs(shownSpeed);
		guiScript.GameMangInstance.FreeModeSpeedText.text = shownSpeed.ToString("F0");
		guiScript.GameMangInstance.FreeModeScoreText.text = FreeModeScoreIncr.ToString ("F0");
		guiScript.GameMangInstance.FreeModeViolationText.text = FreeModeViolationIncr.ToString ("F0");

		// Below zero means one violation more than the counter held; this counter is not clamped
		// back.
		if (FreeModeViolationIncr < 0)
		{
			Debug.Log ("Game Over");
			guiScript.GameMangInstance.FreeModeGameOverMenu.SetActive (true);
			guiScript.GameMangInstance.PlayingModeMenuInFreeMode.SetActive (false);
			Time.timeScale = 0;
			// A free-mode score of 11 or more shows the renew-license button instead of restart.
			if(FreeModeScoreIncr > 10)
			{
				guiScript.GameMangInstance.FreeRenewLicenseButton.SetActive (true);
				guiScript.GameMangInstance.FreeRestartButton.SetActive (false);
			}
			else
			{
				guiScript.GameMangInstance.FreeRenewLicenseButton.SetActive (false);
				guiScript.GameMangInstance.FreeRestartButton.SetActive (true);
			}
		}
	}
}
