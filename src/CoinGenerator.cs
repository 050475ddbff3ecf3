/*
 * When a Player-tagged object enters, every object in guiScript's CoinsRegenerate array is
 * reactivated, undoing any earlier SetActive(false).
 */
using UnityEngine;

public class CoinGenerator : MonoBehaviour {

	void Start () {}

	void Update () {}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player"){
			for( int i = 0; i < guiScript.GameMangInstance.CoinsRegenerate.Length; i++){
				guiScript.GameMangInstance.CoinsRegenerate[i].SetActive(true);
			}
		}
	}
}
