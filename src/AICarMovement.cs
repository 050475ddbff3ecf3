using UnityEngine;

public class AICarMovement : MonoBehaviour {

	public float speed;
	public float rotationSpeed;
	// 0 drives straight; AlCarTurnCollider sets 1 or -1 while the car is in a turn collider.
	public int turnRight;

	void Update () {
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		transform.localEulerAngles += new Vector3 (0, turnRight * rotationSpeed * Time.deltaTime, 0);
	}
}
