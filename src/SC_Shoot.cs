/*
 * Handles firing and aim-based look sensitivity from the camera each frame. A left click, with
 * ammo left and the game not paused, plays the shot sound, kicks the weapon's recoil, spends one
 * round and raycasts 100 units on DefaultLayer. The hit gets an impact effect parented to it.
 * Limbs tagged Membre then take damage and bleed, while other rigidbodies are pushed, and Fiole
 * objects also start their effect. ConfortPillow applies the pause-menu sensitivity each frame,
 * dropping it to 1 while the aim rests on PillowLayer.
 */
using UnityEngine;

public class SC_Shoot : MonoBehaviour 
{

	public GameObject pb_Impact;
	public GameObject Pb_BloodParticles;
	public LayerMask PillowLayer;
	public LayerMask DefaultLayer;

	private int i_CurentAmmo = 100;
	private int i_MaxAmmo = 100;

	private MouseLook Sc_MouseLookFpController;
	private MouseLook Sc_MousseLookMainCamera;

	// Use this for initialization
	void Start () 
	{
		Sc_MousseLookMainCamera = GetComponent<MouseLook>();
		Sc_MouseLookFpController = transform.parent.GetComponent<MouseLook>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Shoot ();
		ConfortPillow();
	}

	void Shoot()
	{
		if (Input.GetMouseButtonDown (0) && i_CurentAmmo > 0 && SC_PauseMenu.b_Ispaused == false) {
			audio.Play();
			transform.FindChild("FusilPlayerParent").GetComponent<SC_FusilMovement>().ReculeArme();
						i_CurentAmmo--;
						RaycastHit hit;
						if (Physics.Raycast (transform.position, transform.forward, out hit, 100,DefaultLayer)) {
								GameObject impact = Instantiate (pb_Impact, hit.point, Quaternion.LookRotation (hit.normal)) as GameObject;				
								// Parenting the impact to the hit object makes the effect move
								// with it.
								impact.transform.parent = hit.collider.transform;

								if (hit.collider.tag == "Membre") {
										hit.collider.gameObject.GetComponent<SC_HealthMembreManager> ().Hitted ();
										Instantiate (Pb_BloodParticles, hit.point, Quaternion.LookRotation (hit.normal));
								} else if(hit.collider.rigidbody != null)
								{
										if (hit.collider.tag == "Fiole")
												{
														hit.collider.transform.GetComponent<SC_Fioles> ().StartRayonPublic ();
												}
										// The push points along the shot, from the camera to the
										// hit point, and is normalised and then scaled to 2000.
										Vector3 normalDirection = hit.point - transform.position;
										normalDirection.Normalize ();
										hit.collider.rigidbody.AddForce (normalDirection * 2000);
								}
						}
				}
		
	}
	void ConfortPillow()
	{
		Sc_MousseLookMainCamera.sensitivityX = SC_PauseMenu.f_customSensibility;
		Sc_MousseLookMainCamera.sensitivityY = SC_PauseMenu.f_customSensibility;
		Sc_MouseLookFpController.sensitivityX = SC_PauseMenu.f_customSensibility;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, 100,PillowLayer)) {
			Sc_MousseLookMainCamera.sensitivityX = 1; 
			Sc_MousseLookMainCamera.sensitivityY = 1;
			Sc_MouseLookFpController.sensitivityX = 1;
		}
	
	}
	
}
