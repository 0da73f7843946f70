// Stand-in for the two Standard Assets scripts the level uses, holding only the fields the scripts
// set: MouseLook (turning the view with the mouse) and CharacterMotor (moving the player).
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivityX, sensitivityY;
}

public class CharacterMotor : MonoBehaviour
{
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement
{
	public float maxForwardSpeed, maxSidewaysSpeed, maxBackwardsSpeed, maxGroundAcceleration;
}
