/*
 * Drives an enemy by its chosen behaviour while the manager's run has started and the enemy is not
 * dead. Static enemies turn toward the player and fire a burst on a timer. Crouching enemies
 * crouch on a timer and then fire. Mobile enemies wait until b_StartMove is set, run forward a set
 * distance, then turn and fire. Animator booleans mirror each state. Fire raycasts forward and
 * acts on what it hits. Die clears the animations, removes the PillowZone child and destroys this
 * component.
 */
using UnityEngine;
using System.Collections;

public class SC_EnnemiIA : MonoBehaviour {
	
	public enum Comportement{Statique, QuiSaccroupi, Mobile};
	public Comportement en_comportement;
	
	private Animator _animator;
	
	/// <summary>
	/// Speed in units per second, used both for translation and to time the run in Running.
	/// </summary>
	private float f_EnnSpeed = 5F;
	
	public float f_TimeBetweenRafales = 1F;
	public float f_TimeBetweenCrouches = 2F;
	public float f_DistanceToMove = 5F;
	
	private Transform T_player;
	public GameObject pb_Impact;
	public GameObject pb_BalleTraçante;
	
	public bool b_dead = false;
	
	/// <summary>
	/// Mobile enemies stay in place until this is true; IsMoving consumes it on the next frame.
	/// </summary>
	public bool b_StartMove = false;
	private bool b_haveArrived = false;
	private bool b_CanMove = false;
	
	private SC_Manager sc_manager;

	void Start () {
		
		T_player = GameObject.FindWithTag("Player").transform;
		_animator= transform.FindChild("anim_NME").GetComponent<Animator>();
		sc_manager = GameObject.FindWithTag("Manager").GetComponent<SC_Manager>();
	}
	
	void Update () {

		// b_dead is set by SC_HealthManager before it calls Die.
		if(sc_manager.b_RunStarted && !b_dead)
		{
			if(en_comportement == Comportement.Statique && !b_dead)
			{
				IsStatique();
			}
			else if(en_comportement == Comportement.QuiSaccroupi &&  !b_dead)
			{
				IsCrouching();
			}
			else if(en_comportement == Comportement.Mobile &&  !b_dead)
			{
				IsMoving();
			}
		}
		

	}
	
	
	void IsStatique()
	{
		Vector3 lookPos = T_player.position -transform.position;
		lookPos.y=0;
		Quaternion rotation = Quaternion.LookRotation(lookPos);
		transform.rotation = Quaternion.Lerp(transform.rotation,rotation,10*Time.deltaTime);
		
				
		// The remainder of level time divided by the interval drops below one frame's duration
		// about once per interval, which starts a burst then.
		if(Time.timeSinceLevelLoad%f_TimeBetweenRafales < Time.deltaTime)
		{
				StartCoroutine(Shooting());
		}

	}
	
	void IsCrouching()
	{
		Vector3 lookPos = T_player.position -transform.position;
		lookPos.y=0;
		Quaternion rotation = Quaternion.LookRotation(lookPos);
		transform.rotation = Quaternion.Lerp(transform.rotation,rotation,10*Time.deltaTime);
		if(Time.timeSinceLevelLoad%f_TimeBetweenCrouches< Time.deltaTime)
		{
			StartCoroutine(Crouching());
		}
	}
	
	void IsMoving()
	{
		if(b_StartMove)
		{
			// Clearing b_StartMove starts Running only once. b_CanMove then keeps the enemy
			// translating until Running sets b_haveArrived.
			StartCoroutine( Running());
			b_CanMove = true;
			b_StartMove = false;
		}
		else
			
		{
			if(!b_haveArrived && b_CanMove)
			{
				transform.Translate(Vector3.forward * f_EnnSpeed * Time.deltaTime);
			}
			else if(b_haveArrived)
			{
				Vector3 lookPos = T_player.position -transform.position;
				lookPos.y=0;
				Quaternion rotation = Quaternion.LookRotation(lookPos);
				transform.rotation = Quaternion.Lerp(transform.rotation,rotation,10*Time.deltaTime);
				// Adds up to half a second of random length to the burst interval.
				if(Time.timeSinceLevelLoad%(f_TimeBetweenRafales+Random.value*0.5F) < Time.deltaTime)
				{
					StartCoroutine(Shooting());
				}
			}
			
		}
	}
	
	// Coroutines
	IEnumerator Running()
	{
		_animator.SetBool("IsRunnin", true);
		// Run time is distance divided by speed, so the defaults give 5 / 5 = 1 second, covering
		// about f_DistanceToMove units.
		yield return new WaitForSeconds(f_DistanceToMove/f_EnnSpeed);
		b_haveArrived = true;
		_animator.SetBool("IsRunnin", false);
	}
	
	IEnumerator Crouching()
	{
		_animator.SetBool("IsCrouching", true);
		yield return new WaitForSeconds(1 + Random.value*0.5F);
		_animator.SetBool("IsCrouching", false);
		// The enemy fires a burst after standing back up.
		StartCoroutine(Shooting());
	}
	
	/// <summary>
	/// A burst is two shots 0.1 seconds apart.
	/// </summary>
	IEnumerator Shooting()
	{
		_animator.SetBool("IsFiring", true);
		Fire();
		yield return new WaitForSeconds(0.1F);
		Fire();
		_animator.SetBool("IsFiring", false);
	}
	
	void Fire()
	{
	RaycastHit Hit;
	// Only shots that hit something within 100 units play the sound and spawn a tracer. A miss
	// produces nothing.
	if(Physics.Raycast(transform.position,transform.forward,out Hit,100))
	{
		audio.Play();
		// The tracer spawns one unit ahead of the enemy and is pushed by a large force along its
		// facing.
		GameObject balleTraçante = Instantiate(pb_BalleTraçante, transform.position+ transform.forward, Quaternion.identity) as GameObject;
					balleTraçante.rigidbody.AddForce(transform.forward*10000);
		// The player gets Hitted. A rigidbody tagged Fiole starts its ray, and other rigidbodies
		// get nothing. Surfaces without a rigidbody get an impact parented to them, so the mark
		// moves with them.
		if(Hit.collider.tag == "Player")
			{
				Hit.collider.gameObject.GetComponent<SC_PlayerHealthManager>().Hitted();
			}
		else if(Hit.collider.rigidbody!= null )
			
		{
			if(Hit.collider.tag == "Fiole")
				Hit.collider.transform.GetComponent<SC_Fioles>().StartRayonPublic();
		}
		else
		{
			GameObject impactGO = Instantiate(pb_Impact, Hit.point, Quaternion.LookRotation(Hit.normal)) as GameObject;
			impactGO.transform.parent = Hit.collider.transform;
		}
		
	}
	
	}
	
	
	public void Die()
	{
		_animator.SetBool("IsFiring", false);
		_animator.SetBool("IsRunnin", false);
		_animator.SetBool("IsCrouching", false);
		_animator.SetBool("Dead", true);
		Destroy(transform.FindChild("PillowZone").gameObject);
		// Destroying only this component stops further Update calls while the animator stays in
		// the Dead state.
		Destroy(this);
	}
}
