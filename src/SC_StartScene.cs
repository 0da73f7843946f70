/*
 * Steps a title screen through three pages with Space. The first page shows the title and a
 * prompt; the second is a brief, shown by enabling the Brief child's renderer; the third is a
 * controls page. On the controls page, the Continue button or another Space press loads the next
 * scene in build order. The flags set in Update choose the page, and OnGUI draws a black band over
 * the top 30 percent of the screen on every page.
 */
using UnityEngine;

public class SC_StartScene : MonoBehaviour {

	public Texture2D carreNoir;
	public GUISkin skin;
	public Texture2D controls;

	private bool b_controllswhowed;
	private bool b_briefShowed;
	private bool b_render1;



	// Use this for initialization
	void Start () {
		b_render1 = true;

		// Fonts scale with screen width: 1920 pixels gives 88 for the elements and 118 for the
		// title.
		skin.GetStyle("ElementsPause").fontSize = (int)(Screen.width * 0.0463f);
		skin.GetStyle("TitrePause").fontSize = (int)(Screen.width * 0.0618f);
		skin.button.fontSize = skin.GetStyle("ElementsPause").fontSize;
		skin.button.hover.textColor = new Color(0.5f, 0.5f, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		// The branches are exclusive, so each press advances one page. The first Space press opens
		// the brief, the second moves to controls, and the third loads the next level.
		if(Input.GetKeyDown(KeyCode.Space) && !b_briefShowed && !b_controllswhowed )
		{
			b_render1 = false;
			b_briefShowed = true;
			transform.FindChild("Brief").renderer.enabled = true;

		}
		else if(Input.GetKeyDown(KeyCode.Space) && b_briefShowed)
		{
			b_briefShowed = false;
			b_controllswhowed = true;
		}
		else if (Input.GetKeyDown(KeyCode.Space) && b_controllswhowed)
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}


	void OnGUI()
	{
		GUI.skin = skin;

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height * 0.3f), carreNoir );

		if (b_render1) {
			GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.35f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "FASTBACK", skin.GetStyle("TitrePause"));
			GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.6f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "Press Space To Travel Through Time", skin.GetStyle("ElementsPause"));
		} else if (b_controllswhowed && !b_briefShowed) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), controls );
			GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.15f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "FASTBACK", skin.GetStyle("TitrePause"));
			if (GUI.Button (new Rect(Screen.width * 0.5f - Screen.width * 0.1f, Screen.height * 0.9f - Screen.height * 0.05f, Screen.width * 0.2f, Screen.height * 0.1f), "Continue")) {
				Application.LoadLevel(Application.loadedLevel + 1);
			}

		} else if (b_briefShowed) {
			GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.15f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "FASTBACK", skin.GetStyle("TitrePause"));

		}

	
	}
}
