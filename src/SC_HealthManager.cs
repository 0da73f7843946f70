/*
 * Tracks an enemy's health, starting at 100. Hitted subtracts damage, and the first time life
 * reaches zero or below, Die plays the death clip, flags and kills the enemy AI, and removes the
 * enemy from the manager's list.
 */
using UnityEngine;

public class SC_HealthManager : MonoBehaviour {
	public AudioClip Mort;
	private int i_LifeStart = 100;
	
	
	private GameObject Ga_manager;
	
	private int i_CurentLife;
	
	private bool b_isdead = false;
	
	void Start () {
		
		Ga_manager = GameObject.FindWithTag("Manager");
		i_CurentLife = i_LifeStart;
	}
	
	void Update () {
	

		
	}

	public void Hitted(int i_Value){
		
		i_CurentLife = i_CurentLife - i_Value ;
		
		// b_isdead makes Die run once, even though later hits keep lowering life.
		if(i_CurentLife <= 0 && !b_isdead ){
		
			Die();
			
		}
		
	}
	
	void Die(){
		b_isdead = true;
		audio.PlayOneShot(Mort);
		GetComponent<SC_EnnemiIA>().b_dead = true;
		GetComponent<SC_EnnemiIA>().Die();
		Ga_manager.GetComponent<SC_EnnemiManager>().Li_Ennemis.Remove(gameObject);
		

			
	}
}
