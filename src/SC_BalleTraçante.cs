/*
 * Makes a tracer projectile destroy itself after one second, on any collision, or when a raycast
 * along the path it moved since the last physics step hits a collider with a different name.
 */
using UnityEngine;

public class SC_BalleTraçante : MonoBehaviour {
	
	private Vector3 lastPosition;
	
	void Start () {
		
		Destroy(gameObject, 1f);
		lastPosition = transform.position;
		}
	
	void Update () {
	

	
	}
	
	void FixedUpdate () {
	      

		Vector3 moveDir = transform.position - lastPosition;
		moveDir.Normalize();//Etapede normalisation
		RaycastHit Hit;
		// Casting back over the distance moved catches colliders that the fast body passes between
		// two physics steps.
		if(Physics.Raycast( lastPosition,moveDir,out Hit,Vector3.Distance(transform.position,lastPosition))
			&& Hit.collider.name != gameObject.name)
		{
			Debug.Log(Hit.collider.name);
			Destroy(gameObject);
		}
		lastPosition = transform.position;
	}

	void OnCollisionEnter (){
	
		Destroy(gameObject);
	}

}
