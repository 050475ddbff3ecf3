/*
 * Charges one violation to both counters when the object named PlayerCar enters this trigger
 * faster than SpeedLimit. It also plays gameAudio[2] and shows the violation messages and panels,
 * and leaving the trigger clears them.
 */
using UnityEngine;

public class SpeedLimitScript : MonoBehaviour {

	public float SpeedLimit;
	public int speedLimitScore; 

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		// This compares raw speed, not the ×10 HUD figure, so a SpeedLimit of 5 catches a
		// displayed speed above 50. Reverse speeds are negative, so they stay under any
		// non-negative limit.
		if(col.gameObject.name == "PlayerCar" && Player.PlayerScript.speed > SpeedLimit){
			Debug.Log("Your Speed is greater than " + SpeedLimit);
			ScoringScript.ScoringInstance.limitOfViolations--;
			Player.PlayerScript.ViolationMessage.text = "Speed Violation";
			guiScript.GameMangInstance.FreeModeVioMessageText.text = "Speed Violation";
			ScoringScript.ScoringInstance.FreeModeViolationIncr--;
			soundScript.SoundInstance.gameAudio[2].Play();
			guiScript.GameMangInstance.ViolationAreaForLevel.SetActive(true);
			guiScript.GameMangInstance.ViolationAreaForFree.SetActive(true);
			
		}

	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.name == "PlayerCar"){
			// This clears the messages on any exit, including one that entered under the limit.
			Player.PlayerScript.ViolationMessage.text = string.Empty;
			guiScript.GameMangInstance.FreeModeVioMessageText.text = string.Empty;	
			guiScript.GameMangInstance.ViolationAreaForLevel.SetActive(false);
			guiScript.GameMangInstance.ViolationAreaForFree.SetActive(false);
		}
	}
}
