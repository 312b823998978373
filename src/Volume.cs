/*
 * Acts as a sound toggle button: a press grows its GUITexture inset by 2 px, and the release
 * shrinks it back, swaps the icon and flips mute on the camera and o1–o3 audio sources.
 */
using UnityEngine;

public class Volume : MonoBehaviour {

	bool isOn = true;
	public Texture sOn;
	public Texture sOff;
	public GameObject Cam;
	public GameObject o1;
	public GameObject o2;
	public GameObject o3;
	public GameObject o4;



	/// <summary>
	/// This +2 must be matched by the -2 in OnMouseUp, or the button keeps growing.
	/// </summary>
	void OnMouseDown(){
		transform.guiTexture.pixelInset = new Rect(transform.guiTexture.pixelInset.x,transform.guiTexture.pixelInset.y,transform.guiTexture.pixelInset.width+2,transform.guiTexture.pixelInset.height+2);
	}

	void OnMouseUp(){
		transform.guiTexture.pixelInset = new Rect(transform.guiTexture.pixelInset.x,transform.guiTexture.pixelInset.y,transform.guiTexture.pixelInset.width-2,transform.guiTexture.pixelInset.height-2);


		// isOn follows the mute state, so each release alternates between muting and unmuting.
		if(isOn){
			transform.GetComponent<GUITexture>().texture = sOff;
			Cam.audio.mute = true;
			o1.audio.mute = true;
			o2.audio.mute = true;
			o3.audio.mute = true;
			isOn = false;
		}
		else{
			transform.GetComponent<GUITexture>().texture = sOn;
			Cam.audio.mute = false;
			o1.audio.mute = false;
			o2.audio.mute = false;
			o3.audio.mute = false;
			isOn = true;
		}
	}

}
