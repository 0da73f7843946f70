/*
 * Toggles a pause state with Escape. Pausing freezes game time, frees and shows the cursor, and
 * disables the MouseLook scripts on the main camera and the player; resuming undoes each of these
 * steps. While paused, OnGUI draws an overlay, a sensitivity slider from 1 to 10 and a Continue
 * button that resumes. Other scripts read the static b_Ispaused and f_customSensibility, so the
 * slider value feeds their look sensitivity.
 */
using UnityEngine;

public class SC_PauseMenu : MonoBehaviour
{

		public GUISkin skin;
		public Texture2D pauseTexture;
		public static float f_customSensibility = 4f;
		private MouseLook Sc_MouseLookFpController;
		private MouseLook Sc_MousseLookMainCamera;
		public static bool b_Ispaused;

		// Use this for initialization
		void Start ()
		{
				Sc_MousseLookMainCamera = GameObject.FindWithTag ("MainCamera").GetComponent<MouseLook> ();
				Sc_MouseLookFpController = GameObject.FindWithTag ("Player").GetComponent<MouseLook> ();
				SetFontSizes ();

		}
	
		// Update is called once per frame
		void Update ()
		{
				// The paused flag decides the branch, so one Escape press either pauses or
				// resumes, never both.
				if (Input.GetKeyDown (KeyCode.Escape) && b_Ispaused == false) {
						ActivePause ();
				} else if (Input.GetKeyDown (KeyCode.Escape) && b_Ispaused == true) {
						StopPause ();
				}
	
		}

		void ActivePause ()
		{
				b_Ispaused = true;
				// A zero timeScale makes Time.deltaTime zero, which halts timers and movement
				// driven by it, such as the level countdown.
				Time.timeScale = 0;
				Screen.lockCursor = false;
				Screen.showCursor = true;
				Sc_MousseLookMainCamera.enabled = false;
				Sc_MouseLookFpController.enabled = false;
		}

		void StopPause ()
		{
				b_Ispaused = false;
				Time.timeScale = 1;
				Screen.lockCursor = true;
				Screen.showCursor = false;
				Sc_MousseLookMainCamera.enabled = true;
				Sc_MouseLookFpController.enabled = true;
		}

		void OnGUI ()
		{
				if (b_Ispaused) {

						GUI.skin = skin;
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), pauseTexture);
						GUI.Label (new Rect (Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.2f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "Pause", skin.GetStyle ("TitrePause"));
						GUI.Label (new Rect (Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.55f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "Sensibility", skin.GetStyle ("ElementsPause"));

						f_customSensibility = GUI.HorizontalSlider (new Rect (Screen.width * 0.5f - Screen.width * 0.15f, Screen.height * 0.6f - Screen.height * 0.05f, Screen.width * 0.3f, Screen.height * 0.1f), f_customSensibility, 1.0f, 10.0f);


						if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.width * 0.1f, Screen.height * 0.9f - Screen.height * 0.05f, Screen.width * 0.2f, Screen.height * 0.1f), "Continue")) {
								Debug.Log ("ButtonPressed");
								StopPause ();
						}

				}
		}


		void SetFontSizes ()
		{
				// Font sizes follow screen width: 1920 pixels gives 57 for the elements and 105
				// for the title. Buttons reuse the element size.
				skin.GetStyle ("ElementsPause").fontSize = (int)(Screen.width * 0.03f);
				skin.GetStyle ("TitrePause").fontSize = (int)(Screen.width * 0.055f);
				skin.button.fontSize = skin.GetStyle ("ElementsPause").fontSize;

		}
}
