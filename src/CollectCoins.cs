using UnityEngine;

public class CollectCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(Vector3.forward * 5);
	}
	
	void OnTriggerEnter(Collider col){
		
		if(col.gameObject.tag == "Player") {
			// A coin adds five to the allowed violations in level mode, in effect buying back five
			// mistakes.
			ScoringScript.ScoringInstance.limitOfViolations += 5;
			ScoringScript.ScoringInstance.FreeModeScoreIncr++;
			// Deactivated rather than destroyed so CoinGenerator can bring it back.
			gameObject.SetActive(false);
			soundScript.SoundInstance.gameAudio[1].Play();
		}
	}
}
