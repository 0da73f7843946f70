/*
 * Gives the weapon a recoil kick. ReculeArme starts a 0.1 second timer, and while it runs Update
 * pushes the local position toward z = -0.16 at 2 units per second. After that, Update eases the
 * weapon back to its start position at 0.7 units per second.
 */
using UnityEngine;

public class SC_FusilMovement : MonoBehaviour {

	private Transform T_Camera;
	private Vector3 V3WeaponStartPos;
	private Vector3 V3WeaponReculPos;
	public float f_CompteurTemps;

	void Start () 
	{
		T_Camera = GameObject.FindWithTag("MainCamera").transform;
		V3WeaponStartPos = transform.localPosition;
		V3WeaponReculPos = new Vector3(0, 0, -0.16f);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both targets copy the current x and y every frame, so only local z moves and the kick
		// never shifts the weapon sideways.
		V3WeaponReculPos.x = transform.localPosition.x;
		V3WeaponReculPos.y = transform.localPosition.y;
		V3WeaponStartPos.x = transform.localPosition.x;
		V3WeaponStartPos.y = transform.localPosition.y;
		if(f_CompteurTemps <= 0)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, V3WeaponStartPos, Time.deltaTime * 0.7f);
		}
		else
		{
			f_CompteurTemps -= Time.deltaTime;
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, V3WeaponReculPos, Time.deltaTime * 2f);
		}
	
	}

	public void ReculeArme()
	{
		f_CompteurTemps = 0.1f;
	}
}
