using UnityEngine;

public class Otbrosina : MonoBehaviour {
	public float Timer;
	byte opacity = 255;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Timer += Time.deltaTime;
		// Destroyed about one second after it appears.
		if (Timer > 1f)Destroy (this.gameObject);
		// Alpha steps 255, 245 … 25, 15, then stops, so the byte never wraps.
		if(opacity > 20) opacity -= 10;
		transform.FindChild ("sprite").GetComponent <SpriteRenderer>().color = new Color32 (255,255,255,opacity);
	}
}
