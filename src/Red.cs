using UnityEngine;

public class Red : MonoBehaviour {

	private byte oposity = 25;
	

	private bool top;
	void Start () {
	}
	

	void Update () {
		// Alpha climbs by 20 to 245, falls to 5, then the object is destroyed.
		if(oposity < 25)
			Destroy(this.gameObject);
		if(oposity > 240)
			top = true;
		if(!top){
			oposity += 20;
		}
		else{
			oposity -= 20;
		}
		
		transform.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,oposity);

	}
}
