/*
 * Flashes a white sprite: alpha rises from 25 by 20 to 245, falls back to 5, and the object is
 * destroyed.
 */
using UnityEngine;

public class Red : MonoBehaviour {

	private byte opacity = 25;
	

	private bool top;
	void Start () {
	}
	

	void Update () {
		if(opacity < 25)
			Destroy(this.gameObject);
		if(opacity > 240)
			top = true;
		if(!top){
			opacity += 20;
		}
		else{
			opacity -= 20;
		}
		
		transform.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,opacity);

	}
}
