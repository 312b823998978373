/*
 * Holds RotateSpeed, which Pereriz sets together with the level speed after each correct cut.
 */
using UnityEngine;

public class Topor : MonoBehaviour {

	public float RotateSpeed;

	void Start () {
	}
	

	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
		}
	}
}
