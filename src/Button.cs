/*
 * Handles clicks on a GUITexture button: pressing grows its pixel inset by 4 in width and height
 * and releasing shrinks it back, then the object's name picks an action. "Retry" finds tagged
 * scene objects, resets their positions, speeds and sprites, restores time and clears Pereriz's
 * game-over state; "Rate" spawns Soon and opens the leaderboard; "Play" removes the button.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public GameObject next;
	public GameObject current;
	public GameObject hand;
	public Sprite newHand;
	public Sprite topor;

	public GameObject Soon;

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnMouseDown()
	{
		// X and y stay fixed, so the inset grows from its corner rather than its centre.
		transform.guiTexture.pixelInset = new Rect( transform.guiTexture.pixelInset.x, transform.guiTexture.pixelInset.y, transform.guiTexture.pixelInset.width + 4, transform.guiTexture.pixelInset.height + 4);	
	}
	
	void OnMouseUp()
	{
		// Shrinking comes before the name checks, so every button returns to its size.
		transform.guiTexture.pixelInset = new Rect( transform.guiTexture.pixelInset.x, transform.guiTexture.pixelInset.y, transform.guiTexture.pixelInset.width - 4, transform.guiTexture.pixelInset.height - 4);	
		
		if (transform.name == "Retry") 
		{
			//включение кнопки паузы обратно
			GameObject.FindGameObjectWithTag("Pause").GetComponent<GUITexture>().enabled = true;
			GameObject.FindGameObjectWithTag ("pereriz").GetComponent<Pereriz> ().brokeLevel = 0;
			GameObject.Find("Topor").transform.GetComponent<SpriteRenderer>().sprite = topor;

			// These lookups overwrite the public fields on each retry.
			next = GameObject.FindGameObjectWithTag ("NextPoleno");
			current = GameObject.FindGameObjectWithTag ("CurrentPoleno");
			hand = GameObject.FindGameObjectWithTag ("Hand");

			next.transform.position = new Vector3(-6.371623f, -1.6f, next.transform.position.z);
			current.transform.position = new Vector3(-3.231714f, -1.6f, current.transform.position.z);
			hand.transform.position = new Vector3(-5.457976f, -3.155601f, hand.transform.position.z);

			next.GetComponent<Polena> ().speed = 5;
			current.GetComponent<Polena> ().speed = 5;
			hand.GetComponent<HandDvizh> ().speed = 5;
			// Restores normal time flow for time-scaled movement.
			Time.timeScale = 1;

			Destroy(GameObject.FindGameObjectWithTag ("pereriz").GetComponent<Pereriz>().GameOver);
			hand.GetComponent<SpriteRenderer>().sprite = newHand ;
			GameObject.FindGameObjectWithTag ("pereriz").GetComponent<Pereriz> ().isGameOver = false;
		}
		if (transform.name == "Rate") 
		{
			Instantiate(Soon);
				Debug.Log("Show");
				((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");
		}
		if (transform.name == "Play")
		{
			Destroy (gameObject);
		}
	}
}
