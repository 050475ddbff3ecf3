/*
 * Drives the player car through its CharacterController from FixedUpdate, using guiScript's input
 * flags, the Horizontal axis and device tilt. speed is a signed forward value. It accelerates when
 * paddleForward and keyPressedSpeed are both set, and brakes and then reverses down to minSpeed
 * when only keyPressedSpeed is set. Otherwise it coasts toward zero by friction, and
 * keyPressedBrake adds fastBrake on top. Other scripts read speed and ViolationMessage through
 * PlayerScript, which is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	public float speed;
	public float turnDirection;
	public float maxSpeed;
	public float minSpeed;
	public float reverseSpeed;
	public float rotationSpeed;
	public float rotationSpeedAbove20;
	public float rotationSpeedAbove40;
	public float rotationSpeedAbove60;
	public float rotationSpeedAbove80;
	public float gravity = 20;
	public float positiveAcc;
	public float brakeAcc;
	public float friction;
	public float fastBrake;
	public Text ViolationMessage;
	
	private static Player playerScript;
	public static Player PlayerScript
	{
		get
		{
			return playerScript;
		}
	}
	
	private Vector3 moveDirection = Vector3.zero;
	
	public float speedMobile = 10.0f;
	
	void Awake()
	{
		playerScript = this;
	}
	
	void Start () {
		

	}
	
	void Update () {
		
	}


	void FixedUpdate () {
		CarMovementControls();
	}

	void OnControllerColliderHit(ControllerColliderHit Hit) {
		// Hitting a Wall1-tagged object zeroes speed, so the car accelerates again from rest.
		if (Hit.gameObject.tag == "Wall1") {
			speed = 0;
		}
	}

	public void CarMovementControls()
	{
		CharacterController playerController = GetComponent<CharacterController>();
		// While airborne, all input handling is skipped and only gravity acts.
		if(playerController.isGrounded)
		{
			if(guiScript.GameMangInstance.paddleForward && guiScript.GameMangInstance.keyPressedSpeed)
			{
				// These checks run in sequence without else, so the highest threshold passed wins.
				// At speed 5, Above20 and then Above40 are assigned, and Above40 stays. At 2 or
				// below nothing is assigned, and rotationSpeed keeps its last value.
				if(speed > 2.0f)
				{
					rotationSpeed = rotationSpeedAbove20;
				}
				if(speed > 4.0f)
				{
					rotationSpeed = rotationSpeedAbove40;
				}
				if(speed > 6.0f)
				{
					rotationSpeed = rotationSpeedAbove60;
				}
				if(speed > 8.0f)
				{
					rotationSpeed = rotationSpeedAbove80;
				}
				// Example: with maxSpeed 10, positiveAcc 4 and a 0.02 s step, speed 9.95 becomes
				// 10.03 and is clamped to 10 below.
				if(speed < maxSpeed)
				{
					speed += positiveAcc * Time.deltaTime;
				}
				if(speed >= maxSpeed)
				{
					speed  = maxSpeed;
				}
				if(guiScript.GameMangInstance.keyPressedRight)   // The Player can rotate only when its moving
				{
					transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
				}
				if(guiScript.GameMangInstance.keyPressedLeft)
				{
					transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
				}
				// turnDirection still holds the value computed at the end of the previous step
				// from the Horizontal axis or tilt.
				transform.Rotate(0, turnDirection, 0);
			}
			else if(!guiScript.GameMangInstance.paddleForward && guiScript.GameMangInstance.keyPressedSpeed)
			{
				// If braking takes speed from positive to zero or below, reverse acceleration also
				// applies in the same call, because the second check sees the new value. minSpeed
				// then acts as the floor.
				if(speed > 0)
				{
					speed -= brakeAcc * Time.deltaTime;
				}
				if(speed <= 0)
				{
					speed -= reverseSpeed * Time.deltaTime;
					if(speed < minSpeed)
					{
						speed = minSpeed;
					}
				}
				// While reversing, button and axis steering turn the opposite way from the forward
				// branch.
				if(guiScript.GameMangInstance.keyPressedRight)
				{
					transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
				}
				if(guiScript.GameMangInstance.keyPressedLeft)
				{
					transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
				}
				if(Input.GetAxis("Horizontal") > 0)
				{
					transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
				}
				else if(Input.GetAxis("Horizontal") < 0)
				{
					transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
				}
			}
			else
			{
				if(speed > 0)
				{
					speed -= friction * Time.deltaTime;
					transform.Rotate(0, turnDirection, 0);
					if(guiScript.GameMangInstance.keyPressedRight)
					{
						transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
					}
					if(guiScript.GameMangInstance.keyPressedLeft)
					{
						transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
					}
				}
				if(speed < 0)
				{
					speed += friction * Time.deltaTime;
					if(guiScript.GameMangInstance.keyPressedRight)
					{
						transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
					}
					if(guiScript.GameMangInstance.keyPressedLeft)
					{
						transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
					}
					if(Input.GetAxis("Horizontal") > 0)
					{
						transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
					}
					else if(Input.GetAxis("Horizontal") < 0)
					{
						transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
					}
					
				}
				// Coasting below 1 snaps speed to zero; negative speeds get no such snap, and
				// Rotate(0, 0, 0) has no effect.
				if(speed > 0 && speed < 1)
				{
					transform.Rotate(0, 0, 0);
					speed = 0;
				}
			}
			if(guiScript.GameMangInstance.keyPressedBrake)
			{
				if(speed > 0)
				{
					speed -= fastBrake * Time.deltaTime;
					// Fast braking snaps a forward speed below 1 to zero, while reverse braking
					// only adds fastBrake.
					if(speed < 1)
					{
						speed = 0;
					}
				}
				if(speed < 0)
				{
					speed += fastBrake * Time.deltaTime;
				}
			}
			
			
			// speed lies along local z, and TransformDirection turns it into a world vector along
			// the car's current facing.
			moveDirection = new Vector3(0,0,speed); 
			moveDirection = transform.TransformDirection(moveDirection);   	
			
			
			turnDirection = Input.GetAxis("Horizontal") * Time.deltaTime * rotationSpeed; 
			
			
			// RotationControl 2 replaces the axis value with device tilt at twice the rate. When
			// reversing, tilt also rotates the car directly here.
			if(guiScript.GameMangInstance.RotationControl == 2)
			{
				turnDirection = Input.acceleration.x * Time.deltaTime * 2f * rotationSpeed;
				
				if(speed < 0)
				{
					Vector3 tiltRotation = Vector3.zero;
					tiltRotation.y = -Input.acceleration.x;
					transform.Rotate(tiltRotation * rotationSpeed * 2.0f * Time.deltaTime);
				}
				
			}
			
			
		}
		
		// When the car is not grounded, moveDirection is not rebuilt. Its horizontal part carries
		// over and y drops by gravity × deltaTime on each airborne step. Landing rebuilds it and
		// resets y.
		moveDirection.y -= gravity * Time.deltaTime;
		playerController.Move(moveDirection * Time.deltaTime);
	}
}
