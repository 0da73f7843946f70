/*
 * Reads the enemy list from the object tagged Manager and, once the list is empty, starts a
 * coroutine that swings the end door open. When the player enters this trigger with no enemies
 * left and success not yet recorded, the code marks success, saves the time, removes the door and
 * loads the next scene index after three seconds.
 */
using UnityEngine;
using System.Collections;

public class SC_EndLevel : MonoBehaviour {
	
	private GameObject Ga_Manager;
	private SC_EnnemiManager sc_EnnemiManager;
	public Transform T_EndDoor;
	
	bool b_DoorOpenned;
	// Use this for initialization
	void Start () {
	
		    Ga_Manager = GameObject.FindWithTag("Manager");
			sc_EnnemiManager= Ga_Manager.GetComponent<SC_EnnemiManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// b_DoorOpenned is set at the start of OpenDoor, so only one opening coroutine is ever
		// started.
		if(sc_EnnemiManager.Li_Ennemis.Count == 0 && !b_DoorOpenned)
		{
			StartCoroutine(OpenDoor());	
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// The b_PlayerSuceed check stops a second entry from saving the time again or loading
		// another level.
		if(other.tag == "Player" && sc_EnnemiManager.Li_Ennemis.Count == 0 && !Ga_Manager.GetComponent<SC_Manager>().b_PlayerSuceed)
		{
			Ga_Manager.GetComponent<SC_Manager>().b_PlayerSuceed = true;
			Ga_Manager.GetComponent<SC_Manager>().SaveTime();
			Destroy(T_EndDoor.gameObject);
			StartCoroutine(GoNextLevel());
		}
	}
	
	IEnumerator OpenDoor(){
		
			b_DoorOpenned = true;
			float f_StartTime = Time.timeSinceLevelLoad;
			// Turning at -200 degrees per second for half a second swings the door about 100
			// degrees around the vertical axis.
			float f_Compteur = 0.5F;
			while(true)
			{
				T_EndDoor.Rotate(Vector3.up * - 200 * Time.deltaTime);
				if( Time.timeSinceLevelLoad - f_StartTime > f_Compteur){
                     
				break;  
				}
                yield return null;
			}
	
	}
	
	IEnumerator GoNextLevel()
	{
		yield return new WaitForSeconds( 3F );
		Application.LoadLevel(Application.loadedLevel+1);
	}

}
