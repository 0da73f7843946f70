using UnityEngine;

/// <summary>
/// Each hit costs 35 from 100, so the third hit (100, 65, 30, -5) kills.
/// </summary>
public class SC_PlayerHealthManager : MonoBehaviour {

	private GameObject Ga_manager; // intance du manager;

	public int i_LifeStart = 100; //variable de vie de depart
	private int i_CurentLife; // variable de vie actuelle dumax
	private bool b_isDead;

	// Use this for initialization
	void Start ()
	{
		// Needs an object tagged "Manager" carrying SC_Manager.
		Ga_manager = GameObject.FindWithTag ("Manager");
		i_CurentLife = i_LifeStart;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Hitted()
	{
		Debug.Log ("I Was hitted");
		i_CurentLife -= 35;
		GetComponent<SC_BloodScreen> ().AddBlood ();
		if (i_CurentLife <= 0) {
				
			Die();
		}

	}
	private void Die()
	{
		// The manager reloads the level once this flag is set.
		Ga_manager.GetComponent<SC_Manager>().b_playerIsDead = true;
	}
}
