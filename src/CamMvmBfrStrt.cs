/*
 * Moves this object forward each frame and yaws it by turnRight times both speeds, so the yaw rate
 * scales with SpeedOfCam.
 */
using UnityEngine;

public class CamMvmBfrStrt : MonoBehaviour {

	public int CamRotationSpeed;
	public int SpeedOfCam;
	public int turnRight;
	
	void Start () {
	
	}
	
	void Update () {
		transform.Translate(Vector3.forward * SpeedOfCam * Time.deltaTime);
		transform.localEulerAngles += new Vector3 (0, turnRight * CamRotationSpeed * SpeedOfCam * Time.deltaTime, 0);

	}
}
