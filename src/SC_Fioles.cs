/*
 * When a shot hits a vial, StartRayonPublic spawns a projector half a unit above it, only once.
 * Update then widens the projector's field of view by 100 degrees per second until it reaches 100.
 */
using UnityEngine;

public class SC_Fioles : MonoBehaviour {
	
	public GameObject PrefabProjector;
	private bool b_RayonInstancié = false;
	private Projector Pj_instanciatedProj;
	private bool b_ScaleDone = false;


	void Start () {
	
		
		
	}

	void Update () {
		
		if(b_RayonInstancié && !b_ScaleDone)
		{
			Pj_instanciatedProj.fieldOfView += Time.deltaTime * 100F;
			if(Pj_instanciatedProj.fieldOfView >= 100)
			{
					b_ScaleDone = true;
			}
			
		}
	}
	
	public void StartRayonPublic(){
		// The flag keeps repeated hits from spawning more projectors.
		if(!b_RayonInstancié)
		{
		
			GameObject projGO = Instantiate(PrefabProjector, transform.position + (Vector3.up * 0.5F), PrefabProjector.transform.rotation) as GameObject ;
			Pj_instanciatedProj = projGO.GetComponent<Projector>();
			b_RayonInstancié = true;
		}
		
	}
	
	
}
