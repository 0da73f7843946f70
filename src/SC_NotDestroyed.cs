using UnityEngine;

public class SC_NotDestroyed : MonoBehaviour {

	/// <summary>
	/// Static so the sprint state is shared across scripts and survives scene reloads.
	/// </summary>
	public static bool b_IsRunning;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
