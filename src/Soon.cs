/*
 * Fades a black sprite from alpha 200 by 3 each frame and destroys it below 15 (after 62 steps);
 * it sets Russian text on Russian systems.
 */
using UnityEngine;

public class Soon : MonoBehaviour {

	private byte opacity = 200;

	void Start () {
		if(Application.systemLanguage.ToString() == "Russian"){
			transform.FindChild("Text").GetComponent<GUIText>().text = "Рейтинг СКОРО будет доступен";
		}
	}

	void Update () {
		if(opacity < 15)
			Destroy(this.gameObject);

		opacity -= 3;

		transform.GetComponent<SpriteRenderer>().color = new Color32(0,0,0,opacity);

	}
}
