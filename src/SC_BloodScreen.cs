/*
 * Shows a full-screen texture as a hit flash. AddBlood sets its opacity to 0.7, and Update fades
 * it to zero at 2.5 per second, so the flash clears in about 0.28 seconds. OnGUI draws the texture
 * on every GUI pass.
 */
using UnityEngine;

public class SC_BloodScreen : MonoBehaviour {

	public Texture2D fadeTexture;
	private float f_curentAlpha;
	private float f_nextAlpha; 
	private float f_FadeSpeed = 2.5f;
	public int i_drawDepth = -1000;
	private float f_fadeDir = 1;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	// Once alpha reaches zero the fade stops, and Clamp01 keeps the last step from going below
	// zero.
	if (f_curentAlpha > 0) {
						f_curentAlpha -= f_fadeDir * f_FadeSpeed * Time.deltaTime;
						f_curentAlpha = Mathf.Clamp01 (f_curentAlpha);
				}
	}

	public void AddBlood()
	{
		Debug.Log ("Fonction Lancée");
		f_curentAlpha = 0.7f;
	}
	void OnGUI()
	{
				
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, f_curentAlpha);
				GUI.depth = i_drawDepth;
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
