/*
 * Sets the CharacterMotor to running or walking limits every frame. Pressing Left Shift sets
 * speeds to 12 and ground acceleration to 120; releasing it restores 6 and 40. The run flag is
 * kept in the static SC_NotDestroyed.b_IsRunning, so other code can read it too.
 */
using UnityEngine;

public class SC_RunWalk : MonoBehaviour {
	private CharacterMotor motor;
	private float dist;

	private float f_RunSpeed = 12f;
	private float f_CrouchSpeed = 3f;

	// Use this for initialization
	void Start ()
	{
		motor = GetComponent<CharacterMotor>();
		CharacterController characterController = GetComponent<CharacterController>();
		dist = characterController.height /2;
	}
	
	// Update is called once per frame
	void Update ()
	{
		CanRun ();
	}

	void CanRun()
	{
		if (Input.GetKeyDown(KeyCode.LeftShift)) {
			
			SC_NotDestroyed.b_IsRunning = true;
		}
		else if(Input.GetKeyUp(KeyCode.LeftShift))
		{
			SC_NotDestroyed.b_IsRunning = false;
		}
		if(SC_NotDestroyed.b_IsRunning == true)
		{
			motor.movement.maxForwardSpeed = f_RunSpeed;
			motor.movement.maxSidewaysSpeed = f_RunSpeed;
			motor.movement.maxBackwardsSpeed = f_RunSpeed;
			motor.movement.maxGroundAcceleration = 120f;
		}
		else
		{
			motor.movement.maxForwardSpeed = 6f;
			motor.movement.maxSidewaysSpeed = 6f;
			motor.movement.maxBackwardsSpeed = 6f;
			motor.movement.maxGroundAcceleration = 40f;
		}
	}



}
