using UnityEngine;

/// <summary>
/// This goes on a body part and forwards its hits to the SC_HealthManager on ParentHealthManager.
/// </summary>
public class SC_HealthMembreManager : MonoBehaviour {
	
	public GameObject ParentHealthManager ;
	/// <summary>
	/// The default of 100 equals the starting life, so one hit kills.
	/// </summary>
	public int i_Degats = 100;
	
	private SC_HealthManager sc_healthManager;
	
	
	// Use this for initialization
	void Start () {
		
		sc_healthManager = ParentHealthManager.GetComponent<SC_HealthManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Hitted()
	{
		sc_healthManager.Hitted(i_Degats);
	}
}
