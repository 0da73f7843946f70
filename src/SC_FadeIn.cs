using UnityEngine;

/// <summary>
/// Fades a full-screen texture from opaque to clear at 0.2 per second, five seconds at the default.
/// </summary>
public class SC_FadeIn : MonoBehaviour {
	
	public Texture2D fadeTexture;
	public float fadeSpeed = 0.2f;
	public int drawDepth = -1000;
	private float alpha = 1;
	private float fadeDir = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{

				// OnGUI can run several times per frame, so the fade steps only on the repaint.
				if (Event.current.type == EventType.Repaint) {
					alpha += fadeDir * fadeSpeed * Time.deltaTime;
					alpha = Mathf.Clamp01 (alpha);
				}

				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
				GUI.depth = drawDepth;
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
