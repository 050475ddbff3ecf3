/*
 * Drives the parent AICarMovement's turnRight value from overlaps with TurnCollider-tagged
 * objects: it is set while they overlap and reset to zero on exit.
 */
using UnityEngine;

public class AlCarTurnCollider : MonoBehaviour {

	public AICarMovement parentAI;		
	public bool right = false;			
	
	void Start () {

		if(parentAI == null){			
			parentAI = transform.parent.GetComponent<AICarMovement>();			
		}
		
	}
	
	void OnTriggerStay( Collider col){		
		// This writes only when turnRight is 0, so a direction that is already chosen is kept
		// until an exit clears it.
		if(col.gameObject.tag == "TurnCollider" && parentAI.turnRight == 0){			
			if(right){
				parentAI.turnRight = -1;					
			}else{
				parentAI.turnRight = 1;
			}
		}
	}

	void OnTriggerExit(Collider col){		
		if(col.gameObject.tag == "TurnCollider"){			
			parentAI.turnRight = 0;				
		}
	}
	
	
	void Update () {
		
	}
}
