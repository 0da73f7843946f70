/*
 * Puts the briefing text into the TextMesh at start. While the renderer is enabled, the text moves
 * up 0.2 units per second in local space, so it scrolls slowly.
 */
using UnityEngine;

public class SC_Text3d : MonoBehaviour {
	// Use this for initialization
	
	private string _text = "Are you ready?\nI'm going to give you a little brief on the situation:\neveryone on this lab lost their mind and wants to destroy the whole\ncontinent with a bomb ...\nWe can't make you come back sooner.\nYou'll have to be quick to shoot these guys!\nYou can always go back to the starting point if you miss.\nGood luck...\noh and by the way!\nUse shift, you'll see it will become very useful! Ciao...\n\nPress Space to Continue";
	void Start () {
	
		GetComponent<TextMesh>().text = _text;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(renderer.enabled)
		{
			// The movement depends on frame time, so the scroll speed stays the same at any frame
			// rate.
			transform.localPosition += Vector3.up * Time.deltaTime * 0.2F;
		}
	}
}
