/*
 * Runs a timed level. A coroutine waits 3 seconds, spins the start door for half a second and then
 * starts the run. Update counts the time down and reloads the scene when it reaches zero or when
 * b_playerIsDead is set. OnGUI shows the countdown, a centre cursor while SC_PauseMenu.b_Ispaused
 * is false, and, on success, the time with a medal chosen from SaveTime's result. b_PlayerSuceed
 * is never set in this class, and SaveTime must be called before success to record the completed
 * time.
 */
using UnityEngine;
using System.Collections;

public class SC_Manager : MonoBehaviour {

	public GUISkin skin;
	/// <summary>
	/// Countdown length in seconds; SaveTime also subtracts from this value.
	/// </summary>
	public float f_StartTime = 3f;
	private float f_CompletedTime;
	private float f_timeLeft;
	public bool b_PlayerSuceed;
	public bool b_RunStarted;
	public bool b_playerIsDead;
	public Transform T_StartDoor;
	public Texture Tx_Cursor;

	//le temps a faire pour gagner des medailles
	public float f_BronzeMedal = 3f;
	public float f_SilverMedal = 2.5f;
	public float f_GoldMedal = 2.3f;

	//Taille du curseur
	private float f_CursorWidth = 30;

	//Taille de la font
	int i_FontSize = 80;
	// Use this for initialization
	void Start ()
	{
		// Label font scales with screen width: at 1920 pixels, 1920 * 0.0477 truncates to 91.
		i_FontSize = (int)(Screen.width * 0.0477f);
		skin.label.fontSize = i_FontSize;

		Screen.lockCursor = true;
		Screen.showCursor = false;
		f_timeLeft = f_StartTime;
		StartCoroutine(OpenDoor ());
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (b_RunStarted && !b_PlayerSuceed) {
				Timer ();
		}
		if (b_playerIsDead) {
				Reset ();
		}

	}

	void OnGUI()
	{
		GUI.skin = skin;
		// Shows 0:0 plus the seconds with one decimal, so 2.34 gives 0:02.3. Below 0.95, "#.0"
		// drops the leading zero (0.5 gives .5), so the extra 0 makes it read 0:00.5.
		string s = "0:0"+ f_timeLeft.ToString("#.0");
		if (f_timeLeft < 0.95f)
		{
			s = "0:00"+ f_timeLeft.ToString("#.0");
						
		}
		if (b_RunStarted && !b_PlayerSuceed)
		{
			GUI.Label(new Rect(Screen.width * 0.95f - Screen.width * 0.2f, Screen.height * 0.05f, Screen.width * 0.2f, Screen.height * 0.15f), s);
		}

		if(!SC_PauseMenu.b_Ispaused){
			GUI.DrawTexture(new Rect(Screen.width * 0.5f - f_CursorWidth * 0.5f, Screen.height * 0.5f - f_CursorWidth * 0.5f, f_CursorWidth, f_CursorWidth), Tx_Cursor);


		if (b_PlayerSuceed)
		{
				
				GUI.color = Color.black;
				GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.3f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), s);
				// The medal bands are exclusive, so a completion time exactly equal to a threshold
				// earns no medal.
				if(f_CompletedTime < f_BronzeMedal && f_CompletedTime > f_SilverMedal)
				{
					GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.7f - Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "You won the Bronze Medal");

				}
				else if(f_CompletedTime < f_SilverMedal && f_CompletedTime > f_GoldMedal)
				{
					GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.7f- Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "You won the Silver Medal");
				}
				else if(f_CompletedTime < f_GoldMedal)
				{
					GUI.Label(new Rect(Screen.width * 0.5f - Screen.width * 0.4f, Screen.height * 0.7f- Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), "You won the Gold Medal");
				}
			}
		}
	}
	void Timer()
	{
		f_timeLeft -= Time.deltaTime;

		if(f_timeLeft <= 0 && b_PlayerSuceed == false)
		{
			Reset();
		}
	}

	public void SaveTime()
	{
		// Elapsed time is the start value minus what remains: 3 - 0.6 = 2.4, which falls in the
		// silver band between 2.3 and 2.5.
		f_CompletedTime = f_StartTime - f_timeLeft;
	}

	private void Reset()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	private IEnumerator OpenDoor()
	{
		yield return new WaitForSeconds (3f);
		// The door turns -200 degrees per second, one frame step per yield, until 0.5 seconds
		// pass, which is about 100 degrees in all.
		float f_DoorStartTime = Time.timeSinceLevelLoad;
				float f_Compteur = 0.5f;
				while (true)
				{

					T_StartDoor.Rotate(Vector3.up * -200.0f * Time.deltaTime);
					if((Time.timeSinceLevelLoad - f_DoorStartTime) > (f_Compteur))
						break;
					yield return null;
				}
		b_RunStarted = true;
	}

}
