/*
 * Toggles pause on each release by swapping the GUI texture and setting Time.timeScale to 0 or 1.
 * The hand mover checks that scale before it moves.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	bool isPaused;
	public Texture play;
	public Texture pause;


	void OnMouseDown(){
		// Press adds 2 pixels to the inset and release takes them off, so a press-release pair
		// leaves the size unchanged.
		transform.guiTexture.pixelInset = new Rect (transform.guiTexture.pixelInset.x, transform.guiTexture.pixelInset.y, transform.guiTexture.pixelInset.width +2, transform.guiTexture.pixelInset.height +2);
		
	}
	void OnMouseUp(){
		transform.guiTexture.pixelInset = new Rect (transform.guiTexture.pixelInset.x, transform.guiTexture.pixelInset.y, transform.guiTexture.pixelInset.width -2, transform.guiTexture.pixelInset.height -2);
		
		if (isPaused == true)
		{ 	transform.GetComponent<GUITexture>().texture = pause;
			Time.timeScale = 1f;
			isPaused = false;
		
		}else
		{
			transform.GetComponent<GUITexture>().texture = play;

			Time.timeScale = 0f;
			isPaused = true;
			
		}
		
		
	}
}
