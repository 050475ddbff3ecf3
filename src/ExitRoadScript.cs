/*
 * Charges one violation when the object named PlayerCar enters this trigger, against both the
 * level allowance and the free-mode counter. It also plays gameAudio[2] and shows the messages and
 * both violation-area panels. Leaving the trigger clears the messages and hides the panels.
 */
using UnityEngine;

public class ExitRoadScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "PlayerCar"){
			ScoringScript.ScoringInstance.limitOfViolations--;
			Player.PlayerScript.ViolationMessage.text = "Exit Road Violation";
			ScoringScript.ScoringInstance.FreeModeViolationIncr--;
			guiScript.GameMangInstance.FreeModeVioMessageText.text = "Exit Road Violation";
			soundScript.SoundInstance.gameAudio[2].Play();
			guiScript.GameMangInstance.ViolationAreaForLevel.SetActive(true);
			guiScript.GameMangInstance.ViolationAreaForFree.SetActive(true);
		}

	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.name == "PlayerCar"){
			Player.PlayerScript.ViolationMessage.text = string.Empty;
			guiScript.GameMangInstance.FreeModeVioMessageText.text = string.Empty;	
			guiScript.GameMangInstance.ViolationAreaForLevel.SetActive(false);
			guiScript.GameMangInstance.ViolationAreaForFree.SetActive(false);
		}
	
	}

	/// <summary>
	/// This is empty, so staying inside the trigger costs nothing more; only each new entry counts.
	/// </summary>
	void OnTriggerStay(Collider col)
	{

	}
}
