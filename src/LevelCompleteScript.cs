/*
 * Ends a level when the Player-tagged object enters this trigger, and shows which levels are
 * unlocked. At Start it reads the saved UnlockLevel preference and hides the matching number of
 * LevelLocked objects. On completion it freezes play through Time.timeScale and swaps the playing
 * menu for the completion menu. It then deactivates ten LevelManager end points and raises the
 * saved UnlockLevel according to LevelManager.levelState. The lock display depends only on the
 * value read at Start.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour 
{
	/// <summary>
	/// Holds the highest unlocked level number read from PlayerPrefs; 0 when the key was never
	/// saved.
	/// </summary>
	int savedUnlockLevel;


	void Start () 
	{
		// GetInt returns 0 for a missing key, and UnlockedLevel reacts only to 2 through 10, so
		// with no saved key every lock stays shown.
		savedUnlockLevel = PlayerPrefs.GetInt ("UnlockLevel");
		// This runs once here, so unlocks that OnTriggerEnter saves later do not show in
		// LevelLocked until this component starts again.
		UnlockedLevel ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player"){
			AdsManager.Instance.ShowInterstitial ();
			AdsManager.Instance.ShowBannerAtBottom ();
			Debug.Log ("Level complete");
			// gameOverPause is cleared here, as it is in ScoringScript's game-over paths.
			guiScript.GameMangInstance.gameOverPause = false;
			guiScript.GameMangInstance.LevelCompleteMenu.SetActive(true);
			guiScript.GameMangInstance.PlayingModeMenu.SetActive(false);
			// A timeScale of 0 freezes physics and scaled timers, and zeroing speed keeps the car
			// still once time resumes.
			Time.timeScale = 0f;
			Player.PlayerScript.speed = 0;
			// The fixed indices 0 to 9 need endPoints to hold at least ten entries, or this throws
			// IndexOutOfRangeException.
			LevelManager.Instance.endPoints[0].SetActive(false);
			LevelManager.Instance.endPoints[1].SetActive(false);
			LevelManager.Instance.endPoints[2].SetActive(false);
			LevelManager.Instance.endPoints[3].SetActive(false);
			LevelManager.Instance.endPoints[4].SetActive(false);
			LevelManager.Instance.endPoints[5].SetActive(false);
			LevelManager.Instance.endPoints[6].SetActive(false);
			LevelManager.Instance.endPoints[7].SetActive(false);
			LevelManager.Instance.endPoints[8].SetActive(false);
			LevelManager.Instance.endPoints[9].SetActive(false);
			// Completing level N saves N+1 unless a later level is already unlocked; Level10 saves
			// nothing since there is no next level.
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level1){
				// Example: with UnlockLevel at 5, finishing Level1 gives Max(2, 5) = 5, so
				// progress is kept; with no saved key, Max(2, 0) = 2.
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (2, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level2){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (3, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level3){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (4, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level4){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (5, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level5){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (6, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level6){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (7, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level7){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (8, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level8){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (9, PlayerPrefs.GetInt ("UnlockLevel")));
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level9){
				PlayerPrefs.SetInt ("UnlockLevel", Mathf.Max (10, PlayerPrefs.GetInt ("UnlockLevel")));
			}

		}
	}

	/// <summary>
	/// For a saved value n, this hides the first n − 1 LevelLocked entries. The branches test
	/// equality, so at most one runs, and 0, 1 or values above 10 hide nothing. Example: n = 4
	/// hides indices 0, 1 and 2. The value 10 reaches index 8, so LevelLocked needs at least nine
	/// entries.
	/// </summary>
	public void UnlockedLevel()
	{
		if(savedUnlockLevel == 2){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
		}
		if(savedUnlockLevel == 3){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);	
		}
		if(savedUnlockLevel == 4){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);		
			guiScript.GameMangInstance.LevelLocked[2].SetActive(false);	
		}
		if(savedUnlockLevel == 5){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);		
			guiScript.GameMangInstance.LevelLocked[2].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[3].SetActive(false);	
		}
		if(savedUnlockLevel == 6){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);		
			guiScript.GameMangInstance.LevelLocked[2].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[3].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[4].SetActive(false);	
		}

		if(savedUnlockLevel == 7){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);		
			guiScript.GameMangInstance.LevelLocked[2].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[3].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[4].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[5].SetActive(false);	
		}
		if(savedUnlockLevel == 8){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);		
			guiScript.GameMangInstance.LevelLocked[2].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[3].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[4].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[5].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[6].SetActive(false);	
		}
		if(savedUnlockLevel == 9){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);		
			guiScript.GameMangInstance.LevelLocked[2].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[3].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[4].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[5].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[6].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[7].SetActive(false);	
		}
		if(savedUnlockLevel == 10){
			guiScript.GameMangInstance.LevelLocked[0].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[1].SetActive(false);		
			guiScript.GameMangInstance.LevelLocked[2].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[3].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[4].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[5].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[6].SetActive(false);	
			guiScript.GameMangInstance.LevelLocked[7].SetActive(false);
			guiScript.GameMangInstance.LevelLocked[8].SetActive(false);	
		}

	}
}
