/*
 * Keeps the play button on the wait sprite with its collider off until the platform's local social
 * user is authenticated, then restores it.
 */
using UnityEngine;

public class AuCheck : MonoBehaviour {
	public Sprite normPlay;
	public Sprite wait;
	public GameObject PlayButton;

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		if (Social.localUser.authenticated == false){
			PlayButton.GetComponent<SpriteRenderer>().sprite = wait;
			PlayButton.GetComponent<BoxCollider2D>().enabled = false;
		}
		if (Social.localUser.authenticated == true) {
			PlayButton.GetComponent<SpriteRenderer>().sprite = normPlay;
			PlayButton.GetComponent<BoxCollider2D>().enabled = true;

			// Destroying this object ends the per-frame check once login succeeds, so the button
			// is no longer touched.
			Destroy(this.gameObject);
				
		}
	}
}
