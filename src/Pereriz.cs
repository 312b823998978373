/*
 * Runs one round of the chopping game: OnTriggerEnter2D stores the tag of the last collider
 * touched in Zhertva, Update polls it every frame, and Cut acts on it when Space is pressed or Cut
 * is called from elsewhere. A "Right" contact at cut time adds a point, throws the current log
 * away, moves the next log into place and spawns a new next log. A "Wrong" contact cracks the axe,
 * and the third one ends the round. Touching "Hand" ends the round at once. Score and BestScore
 * are kept in PlayerPrefs, and a new best is sent to the Google Play leaderboard.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;


	public class Pereriz : MonoBehaviour {

	public string Zhertva;
	public GameObject CurrentPoleno;
	public GameObject NextPoleno;
	public GameObject Hand;
	public GameObject PolenoPrefab;
	public GameObject lose;
	public Sprite BloodHand;
	public Sprite handFree;
	public GameObject otbros;
	public int Score;
	
	public GUIText ScoreText1;
	public GUIText ScoreText2;
	public Sprite otbross;
	public int minSpeed;
	public int maxSpeed;
	public GameObject plc1;
	public GameObject plc2;
	public GameObject plc3;
	public GameObject GameOver;
	public GameObject red;
		
	public Sprite[] toporsBroke;
	public int brokeLevel;
	
	public bool isGameOver;
	public Sprite normPlay;
	public Sprite wait;
	public GameObject PlayButton;
	public GameObject rate;
	/// <summary>
	/// Cut cooldown base, set once in Start to a tenth of Level.speed; a swing needs UnTimer above
	/// delta/1.5, so speed 3 gives delta 0.3 and a 0.2 s gap. Later speed changes made in Cut do
	/// not update it.
	/// </summary>
	float delta;
	void Start () {
	


		GooglePlayGames.PlayGamesPlatform.Activate();

		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("You've successfully logged in");
			} else {
				Debug.Log("Unfortunately, login failed");
			}
		});


		delta = GameObject.FindGameObjectWithTag("Level").GetComponent<Level>().speed/10;
		Hand = GameObject.FindGameObjectWithTag("Hand");


	}


/// <summary>
/// Seconds since the scene started. After 300 s, a hand hit shows the rate prompt unless
/// PlayerPrefs "rate" equals 5.
/// </summary>
public float Timer;
/// <summary>
/// Seconds since the last swing. It starts at 10 so the first swing already passes the cooldown
/// check.
/// </summary>
public float UnTimer = 10;
	void Update () {
		Timer += Time.deltaTime;
		UnTimer += Time.deltaTime;

		if (Input.GetKeyDown(KeyCode.R))
		{
			Application.LoadLevel(Application.loadedLevel);
		}

		// Zhertva holds whatever tag OnTriggerEnter2D recorded last, so this block runs on the
		// frame after the Hand collider is entered.
		if (Zhertva == "Hand") {

			if(Timer > 300 ){
				if(PlayerPrefs.GetInt("rate") != 5){
					Instantiate(rate);

				}
			}


			isGameOver = true;
			Handheld.Vibrate();

			Instantiate(red);

			Hand.audio.Play();
			// Each prefab field is overwritten with its spawned clone, so a later hit in the same
			// scene would clone these instances rather than the prefabs.
			plc1 = Instantiate(plc1, transform.position, Quaternion.identity) as GameObject;
			plc2 = Instantiate(plc2, transform.position, Quaternion.identity) as GameObject;
			plc3 = Instantiate(plc3, transform.position, Quaternion.identity) as GameObject;
			
			plc1.rigidbody2D.AddForceAtPosition(new Vector2(100,300), new Vector2(40,300));
			plc2.rigidbody2D.AddForceAtPosition(new Vector2(+80,200), new Vector2(40,100));
			plc3.rigidbody2D.AddForceAtPosition(new Vector2(+60,100), new Vector2(20,300));
			
			GameObject.FindGameObjectWithTag("Pause").GetComponent<GUITexture>().enabled = false;
			GameObject.Find("Topor").transform.GetComponent<Animation>().Play();
			
			Hand.transform.GetComponent<SpriteRenderer>().sprite = BloodHand;
			NextPoleno.transform.GetComponent<Polena>().speed = 0;
			CurrentPoleno.transform.GetComponent<Polena>().speed = 0;	
			Hand.GetComponent<HandDvizh>().speed = 0;
			// Clearing the tag stops this block from repeating on the following frames.
			Zhertva = "none";
			
			// Found before the game-over panel appears, as its children are named Score too.
			ScoreText1 = GameObject.Find("Score").guiText;
			ScoreText2 = GameObject.Find("ScoreShadow").guiText;
			GameOver = (GameObject)Instantiate(lose);
			
			// The panel shows the stored Score before it is zeroed below.
			GameOver.transform.FindChild("Score").guiText.text = "Score: " + PlayerPrefs.GetInt("Score");
			GameOver.transform.FindChild("ScoreShadow").guiText.text = "Score: " + PlayerPrefs.GetInt("Score");
			
			// BestScore is written and reported only when the round beats it.
			if(PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("BestScore")){
				PlayerPrefs.SetInt("BestScore",PlayerPrefs.GetInt("Score"));

				Social.ReportScore(PlayerPrefs.GetInt("BestScore"), "YOUR_LEADERBOARD_ID", (bool success) => {
					if(success){
						print("succes");
					}else{
						print("noner");
					}
					
				}); 
			}
			
			GameOver.transform.FindChild("BScore").guiText.text = "Best score: " + PlayerPrefs.GetInt("BestScore");
			GameOver.transform.FindChild("BScoreShadow").guiText.text = "Best score: " + PlayerPrefs.GetInt("BestScore");
			
			// Resetting Score here lets the next round start from zero, and the HUD texts found
			// earlier are refreshed to 0.
			PlayerPrefs.SetInt("Score",0);
			ScoreText1.text = "" + PlayerPrefs.GetInt("Score");
			ScoreText2.text = "" + PlayerPrefs.GetInt("Score");
			
		}


		// Space needs the cooldown and no game over; Cut checks both again and also refuses while
		// timeScale is 0.
		if ( UnTimer>delta/1.5 &&  Input.GetKeyDown(KeyCode.Space) && !isGameOver )
		{
			Cut();
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		// Only the latest contact is kept; each new trigger overwrites the tag.
		Zhertva = other.transform.tag;
	}
/// <summary>
/// Entry point for a swing from Update or from any other caller; every swing plays the axe sound
/// and animation and restarts the cooldown.
/// </summary>
public void Cut(){
		if(!isGameOver && Time.timeScale > 0)
		if ( UnTimer>delta/1.5 )
		{
			GameObject.Find("Topor").audio.Play();
			UnTimer = 0;
			GameObject.Find("Topor").transform.GetComponent<Animation>().Play();
			
			if (Zhertva == "Wrong")
			{
				// The sprite is chosen before the increment, so the three wrong hits show
				// toporsBroke[0], [1] and [2], and brokeLevel reaching 3 ends the round.
				GameObject.Find("Topor").transform.GetComponent<SpriteRenderer>().sprite = toporsBroke[brokeLevel];
				brokeLevel ++;
				if(brokeLevel == 3){
					NextPoleno.transform.GetComponent<Polena>().speed = 0;
					CurrentPoleno.transform.GetComponent<Polena>().speed = 0;	
					Hand.GetComponent<HandDvizh>().speed = 0;
					// Same end-of-round steps as a hand hit, but with no vibration, red flash,
					// fragments or rate prompt.
					Zhertva = "none";
					
					ScoreText1 = GameObject.Find("Score").guiText;
					ScoreText2 = GameObject.Find("ScoreShadow").guiText;
					GameOver = (GameObject)Instantiate(lose);
					
					GameObject.FindGameObjectWithTag("Pause").GetComponent<GUITexture>().enabled = false;

					GameOver.transform.FindChild("Score").guiText.text = "Score: " + PlayerPrefs.GetInt("Score");
					GameOver.transform.FindChild("ScoreShadow").guiText.text = "Score: " + PlayerPrefs.GetInt("Score");
					
					if(PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("BestScore")){

						PlayerPrefs.SetInt("BestScore",PlayerPrefs.GetInt("Score"));

						Social.ReportScore(PlayerPrefs.GetInt("BestScore"), "YOUR_LEADERBOARD_ID", (bool success) => {
							
						}); 
					}
					
					GameOver.transform.FindChild("BScore").guiText.text = "Best score: " + PlayerPrefs.GetInt("BestScore");
					GameOver.transform.FindChild("BScoreShadow").guiText.text = "Best score: " + PlayerPrefs.GetInt("BestScore");
					isGameOver = true;
					
					PlayerPrefs.SetInt("Score",0);
					ScoreText1.text = "" + PlayerPrefs.GetInt("Score");
					ScoreText2.text = "" + PlayerPrefs.GetInt("Score");

				}
			}
			
			if (Zhertva == "Right")
			{
				PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+1);

				
				GameObject.Find("Score").guiText.text = "" + PlayerPrefs.GetInt("Score");
				GameObject.Find("ScoreShadow").guiText.text = "" + PlayerPrefs.GetInt("Score");
				NextPoleno.transform.GetComponent<Polena>().speed = 0;
				CurrentPoleno.transform.GetComponent<Polena>().speed = 0;
				Destroy(NextPoleno.transform.FindChild("add").gameObject);
				Hand.GetComponent<SpriteRenderer>().sprite = handFree;
				// The hand moves at the level speed in the opposite direction.
				Hand.GetComponent<HandDvizh>().speed = -1 * GameObject.FindGameObjectWithTag("Level").GetComponent<Level>().speed;
				
				// The current log becomes a thrown piece with physics, a fixed push, the "otbros"
				// tag and its Otbrosina script enabled.
				otbros = CurrentPoleno;
				
				otbros.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = otbross;
				otbros.AddComponent<Rigidbody2D>();
				otbros.transform.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(300,400),new Vector2(240,400));
				otbros.transform.tag = "otbros";
				otbros.GetComponent<Otbrosina>().enabled = true;
				
				Destroy(CurrentPoleno.transform.FindChild("partRight").gameObject);
				
				// The next log is promoted: it is drawn in front (z 1, sortingOrder 1), its
				// partWrong and partRight colliders are turned on so later contacts register, and
				// it is placed at a fixed spot.
				CurrentPoleno = NextPoleno;
				
				CurrentPoleno.transform.position = new Vector3(CurrentPoleno.transform.position.x,CurrentPoleno.transform.position.y,1);
				
				CurrentPoleno.transform.tag = "CurrentPoleno";
				CurrentPoleno.transform.GetComponent<SpriteRenderer>().sortingOrder = 1;
				
				
				CurrentPoleno.transform.position = new Vector3(CurrentPoleno.transform.position.x,CurrentPoleno.transform.position.y,1);
				
				
				CurrentPoleno.transform.FindChild("partWrong").GetComponent<PolygonCollider2D>().enabled = true;
				
				CurrentPoleno.transform.FindChild("partRight").GetComponent<PolygonCollider2D>().enabled = true; 

				CurrentPoleno.transform.position = new Vector3(-3.331714f, -1.6f , 1);
				//create new kuchu
				
				NextPoleno = (GameObject)Instantiate(PolenoPrefab, new Vector3(-6.371623f,-1.6f,0), Quaternion.identity);
				NextPoleno.GetComponent<SpriteRenderer>().sortingOrder = 0;
				
				NextPoleno.transform.position = new Vector3(NextPoleno.transform.position.x,NextPoleno.transform.position.y,0);

				NextPoleno.GetComponent<Polena>().speed = 0;
				
				Zhertva = "none";

				// The integer Random.Range excludes its maximum, so minSpeed 2 and maxSpeed 5 give
				// 200..499, that is 2.00 to 4.99. The same value goes to Level.speed and
				// Topor.RotateSpeed.
				GameObject.FindGameObjectWithTag("Level").GetComponent<Level>().speed = GameObject.Find("Topor").GetComponent<Topor>().RotateSpeed = Random.Range (minSpeed*100,maxSpeed*100)/ 100f;

			}
		}
	}
}
