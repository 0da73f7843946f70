using UnityEngine;
using System.Collections.Generic; //IMPORTANT pour accéder aux "listes" / "arrays"

public class SC_EnnemiManager : MonoBehaviour {
	
	private int i_NbrOfEnnemiesAtStart; 		//Ennemis mort et vivants
	private int i_CurrentNbrOfEnnemies; 		//Que les vivants
	

	//-------La 'Liste' que déclare la liste des ennemis vivants. 
	//on la remplie à Start et la soustraie quand ils meurent.
	public List<GameObject> Li_Ennemis = new List<GameObject>(); 

	/// <summary>
	/// The list is filled once from objects tagged "Ennemi". If none exist, it starts empty and
	/// SC_EndLevel opens the door at once.
	/// </summary>
	void Start () {
		
		//On instancie notre liste en allant récupérer les gameobjects
		GameObject[] TAB_GameObject = GameObject.FindGameObjectsWithTag("Ennemi") ;
		// pour réduire le nbre de valeurs calculés, on rempli la liste sans faire 
		//d'appel à la fction "GameObject.FindGameObjectsWithTag("Ennemi")" dans le for ..
		
		for (int i  = 0 ; i < TAB_GameObject.Length ; i++){
			
			Li_Ennemis.Add(TAB_GameObject[i]) ;
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
	


		
	}
	
	public void RemoveEnnemi(){
		
		
	}
	


}
