/*
 * Moves a hand sideways each frame unless the game is paused. When it enters a Hander-tagged
 * trigger, it resets its sprite, destroys that object, and sets its own speed and both logs'
 * speeds to the level speed.
 */
using UnityEngine;

public class HandDvizh : MonoBehaviour {
	public float speed;
	public Sprite handDefault;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale > 0f) {
			// The step is per frame, not per second. A speed of 5 moves 0.05 units every frame.
			transform.Translate (new Vector3 (speed*0.01f , 0f, 0f));
		}


		
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.transform.tag == "Hander"){
			transform.GetComponent<SpriteRenderer>().sprite = handDefault;

			speed = GameObject.FindGameObjectWithTag("Level").GetComponent<Level>().speed;
			Destroy (other.gameObject);
			GameObject.FindGameObjectWithTag ("CurrentPoleno").transform.GetComponent<Polena> ().speed = GameObject.FindGameObjectWithTag ("Level").GetComponent<Level> ().speed;
			GameObject.FindGameObjectWithTag ("NextPoleno").transform.GetComponent<Polena> ().speed = GameObject.FindGameObjectWithTag ("Level").GetComponent<Level> ().speed;

			     


		}
	
	}
}
