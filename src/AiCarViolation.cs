/*
 * When a Player-tagged collider leaves this trigger, the level allowance and the free-mode counter
 * each drop by one, and both message labels read "Car Collision".
 */
using UnityEngine;

public class AiCarViolation : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "Player"){
			ScoringScript.ScoringInstance.limitOfViolations--;
			Player.PlayerScript.ViolationMessage.text = "Car Collision";
			Debug.Log("Car Collision");
			ScoringScript.ScoringInstance.FreeModeViolationIncr--;
			guiScript.GameMangInstance.FreeModeVioMessageText.text = "Car Collision";
		}
	}
}
