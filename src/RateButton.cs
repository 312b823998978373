/*
 * Handles one choice on a rate prompt, chosen by index as yes, never or later. While the prompt is
 * up, the cut button's collider is off. Each choice turns it back on and destroys the prompt's
 * parent.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {
	public string index;
	public GameObject GameOver;
	string urlString = "market://details?id=com.Lantavo.CutTheTimber";
	public Sprite RusRate;
	float timer = 0f;
	// Use this for initialization
	void Start () {
		GameObject.Find ("CutButton").transform.GetComponent<BoxCollider2D> ().enabled = false;
		// A Russian system language swaps the parent's sprite to the Russian version.
		if(Application.systemLanguage.ToString() == "Russian"){
			transform.parent.GetComponent<SpriteRenderer>().sprite = RusRate;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// The choice's collider is enabled once 2 s have passed since the prompt appeared.
		if (timer>2f)transform.GetComponent<BoxCollider2D> ().enabled = true;
	}
	void OnMouseUp(){

		if (index == "yes") {
			// Yes and never both store 5 under rate. Later stores nothing and resets the Pereriz
			// timer instead.
			PlayerPrefs.SetInt("rate", 5);
			Application.OpenURL(urlString);

			GameObject.Find("CutButton").transform.GetComponent<BoxCollider2D> ().enabled = true;
			Destroy(transform.parent.gameObject);
		}
		if (index == "never"){
			GameObject.Find("CutButton").transform.GetComponent<BoxCollider2D> ().enabled = true;
			Destroy(transform.parent.gameObject);
			PlayerPrefs.SetInt("rate", 5);
		}
		if (index =="later"){
			GameObject.FindGameObjectWithTag("pereriz").GetComponent<Pereriz>().Timer = 0f;
			GameObject.Find("CutButton").transform.GetComponent<BoxCollider2D> ().enabled = true;
			Destroy (transform.parent.gameObject);

		}
		
		
				
	}
}
