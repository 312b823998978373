/*
 * Drives the start button. Hovering scales it up by 0.1, and a release while the pointer is over
 * it starts a timed sequence from zero. After that it fades out, unmutes the camera audio near 1.7
 * s, spawns the score area and pause button after 2 s, and from 4 to 5 s copies the level speed to
 * the hand and both logs.
 */
using UnityEngine;

public class Play : MonoBehaviour {
	public float Timer;
	private bool spawned = false;
	private bool pressed = false;
	public GameObject ScoreArea;
	public GameObject Pause;
	private bool inButton;
	public GameObject hint;
	byte opacity = 255;
	// Update is called once per frame
	void Update () {
		// The unmute repeats on every frame inside the 1.7–2 s window, not just once.
		if ( pressed && Timer > 1.7f && Timer < 2f) {
			GameObject.Find("Camera").audio.mute = false;  	}
		
		// spawned makes the score area and pause button appear exactly once, 2 s after release.
		if (pressed && Timer > 2f && spawned == false) {
			Instantiate(ScoreArea);
			Instantiate(Pause);
			spawned = true;
		}
		// These speeds are reassigned on every frame of this window.
		if (pressed && Timer > 4f && Timer < 5f) {
			GameObject.FindGameObjectWithTag ("Hand").transform.GetComponent<HandDvizh> ().speed = GameObject.FindGameObjectWithTag ("Level").GetComponent<Level> ().speed;
			GameObject.FindGameObjectWithTag ("CurrentPoleno").transform.GetComponent<Polena> ().speed = GameObject.FindGameObjectWithTag ("Level").GetComponent<Level> ().speed;
			GameObject.FindGameObjectWithTag ("NextPoleno").transform.GetComponent<Polena> ().speed = GameObject.FindGameObjectWithTag ("Level").GetComponent<Level> ().speed;

				}
		Timer += Time.deltaTime;
		// Opacity falls by 5 per frame from 255 and reaches 0 after 51 frames. At that point the
		// check stops it, so the byte never wraps.
		if (pressed && opacity > 2) {
			opacity-= 5;
			transform.GetComponent<SpriteRenderer> ().color = new Color32 (255, 255, 255, opacity);
			
		}
}
	void OnMouseDown(){
		audio.Play ();
		inButton = true;
		
	}
	void OnMouseEnter(){
		inButton = true;
		transform.localScale = new Vector3(transform.localScale.x + 0.1f,transform.localScale.y + 0.1f, transform.localScale.z);
		
	}
	void OnMouseExit(){
		inButton = false;
		transform.localScale = new Vector3(transform.localScale.x - 0.1f,transform.localScale.y - 0.1f, transform.localScale.z);
		
	}
	void OnMouseUp(){
		// inButton is false if the pointer left the button before release, so dragging off cancels
		// the start. Removing the collider afterwards blocks a second start.
		if (inButton) {
			Destroy(hint);
			pressed = true;
			Timer = 0f;
			Destroy (transform.GetComponent <BoxCollider2D>());
			GameObject.Find ("Camera").AddComponent <Rigidbody2D>();
			GameObject.Find("Camera").audio.Play();

			
		}

		
		
	}
}
