/*
 * When the Player enters this trigger, every listed enemy starts moving, and the trigger then
 * destroys itself so it fires only once.
 */
using UnityEngine;

public class SC_TriggerWaves : MonoBehaviour {

	public GameObject[] Ga_Ennemis;

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider other) 
	{
		if (other.tag == "Player") {
			foreach (GameObject obj in Ga_Ennemis)
				{
				obj.GetComponent<SC_EnnemiIA>().b_StartMove = true;

				}
			Destroy(gameObject);
		}
	}
}
