using UnityEngine;

/// <summary>
/// Kept across scene loads so the music continues through reloads and level changes.
/// </summary>
public class SC_Musique : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Awake()
	{
		DontDestroyOnLoad (transform.gameObject);
	}
}
