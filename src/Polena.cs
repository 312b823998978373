/*
 * Moves the object along its local x by speed*0.01 each frame while time runs.
 */
using UnityEngine;

public class Polena : MonoBehaviour {

	private float timer;
	public float speed;


	void Start () {
	}
	

	void Update () {
		timer += Time.deltaTime;

		if(Time.timeScale > 0){
			transform.Translate (new Vector3(speed*0.01f,0,0));
		}
	}

}
