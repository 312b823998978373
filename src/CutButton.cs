using UnityEngine;

public class CutButton : MonoBehaviour 
{
	public GameObject pereriz;
	
	// Use this for initialization
	void Start () 
	{
		pereriz = GameObject.FindGameObjectWithTag ("pereriz");
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnMouseDown()
	{
			// Chops on press, using the tagged object found in Start.
			pereriz.GetComponent<Pereriz>().Cut();
	}
}
