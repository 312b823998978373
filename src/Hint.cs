/*
 * While the hint is held, shows the tip sprite and grows the hint by 0.1. Release undoes both.
 */
using UnityEngine;

public class Hint : MonoBehaviour {
	public GameObject tip;

	void OnMouseDown(){
		tip.GetComponent<SpriteRenderer> ().enabled = true;
		transform.localScale = new Vector3(transform.localScale.x + 0.1f,transform.localScale.y + 0.1f, transform.localScale.z);
	}
	void OnMouseUp(){
		tip.GetComponent<SpriteRenderer> ().enabled = false;
		transform.localScale = new Vector3(transform.localScale.x - 0.1f,transform.localScale.y - 0.1f, transform.localScale.z);

	}
}
