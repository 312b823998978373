// Builds the game's one scene in code, as the engine would load it: the objects src/ looks up, with blank placeholder
// art named after the field that holds it. Prefabs are built too, but stay out of the scene.
using UnityEngine;

/// <summary>
/// Build is what Application.LoadLevel calls after it has destroyed every live object, so it must
/// recreate the whole scene each time. The order of Spawn calls below sets the order of
/// GameObject.scene, and Frame runs scripts in that order. The spawn order is Camera, Level, Topor,
/// Pereriz, Hand, then the two logs from Instantiate, then CutButton, Play, AuCheck, Hint and
/// Volume.
/// </summary>
public static class Scene {
	/// <summary>
	/// Each call makes a new object, and Object has no equality of its own, so two sprites with the
	/// same name are still different references; the "Log" sprites at 120 and 123 are two objects.
	/// </summary>
	static Sprite S (string name) {
		return new Sprite { name = name };
	}

	static Texture T (string name) {
		return new Texture { name = name };
	}

	/// <summary>
	/// The object is not spawned here: it and its children join the scene only when Spawn or
	/// Instantiate is called. A parent set before that is enough for Spawn to carry the children
	/// along.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>
	/// Each named child gets its own GUIText holding the same starting text.
	/// </summary>
	static void Texts (GameObject parent, string text, params string[] names) {
		foreach (string name in names) Make(name, "Untagged", parent).AddComponent<GUIText>().text = text;
	}

	/// <summary>
	/// The level number is not read; every load builds the same scene.
	/// </summary>
	public static void Build (int level) {
		Sprite hand = S("handDefault");
		Sprite topor = S("topor");

		// The log prefab is never spawned. Its cut colliders start off and its tag is NextPoleno,
		// so every copy made from it starts as a waiting next log until a script changes it.
		GameObject log = Make("Log", "NextPoleno");
		log.AddComponent<SpriteRenderer>().sprite = S("Log");
		log.AddComponent<Polena>();
		// A disabled script is skipped by Frame, so Otbrosina gets neither Start nor Update until
		// something enables it.
		log.AddComponent<Otbrosina>().enabled = false;
		Make("sprite", "Untagged", log).AddComponent<SpriteRenderer>().sprite = S("Log");
		Make("add", "Untagged", log);
		Make("partWrong", "Wrong", log).AddComponent<PolygonCollider2D>().enabled = false;
		Make("partRight", "Right", log).AddComponent<PolygonCollider2D>().enabled = false;
		Make("Hander", "Hander", log).AddComponent<BoxCollider2D>();

		// ScoreArea, Pause, Soon, lose, red and rate are built but left out of the scene here.
		// They reach the scripts only through fields, so GameObject.Find cannot see them after
		// this build.
		GameObject scoreArea = Make("ScoreArea");
		Texts(scoreArea, "0", "Score", "ScoreShadow");

		GameObject pause = Make("Pause", "Pause");
		Pause pauseScript = pause.AddComponent<Pause>();
		pauseScript.play = T("play");
		pause.AddComponent<GUITexture>().texture = pauseScript.pause = T("pause");

		GameObject soon = Make("Soon");
		soon.AddComponent<SpriteRenderer>().sprite = S("Soon");
		soon.AddComponent<Soon>();
		Make("Text", "Untagged", soon).AddComponent<GUIText>().text = "Rating coming SOON";

		GameObject lose = Make("lose");
		Texts(lose, "", "Score", "ScoreShadow", "BScore", "BScoreShadow");
		// Both buttons share the same hand and axe sprite objects and the same Soon object.
		foreach (string name in new[] { "Retry", "Rate" }) {
			GameObject o = Make(name, "Untagged", lose);
			o.AddComponent<GUITexture>().texture = T(name);
			Button button = o.AddComponent<Button>();
			button.newHand = hand;
			button.topor = topor;
			button.Soon = soon;
		}

		GameObject red = Make("red");
		red.AddComponent<SpriteRenderer>().sprite = S("red");
		red.AddComponent<Red>();

		GameObject rate = Make("rate");
		rate.AddComponent<SpriteRenderer>().sprite = S("rate");
		foreach (string name in new[] { "yes", "never", "later" }) {
			GameObject o = Make(name, "Untagged", rate);
			o.AddComponent<BoxCollider2D>().enabled = false;
			RateButton button = o.AddComponent<RateButton>();
			button.index = name;
			button.RusRate = S("RusRate");
		}

		// The camera's sound starts muted. Volume holds this object twice, as Cam and as o4.
		GameObject cam = Make("Camera");
		cam.AddComponent<AudioSource>().mute = true;
		cam.Spawn();

		GameObject levelObject = Make("Level", "Level");
		levelObject.AddComponent<Level>();
		levelObject.Spawn();

		GameObject axe = Make("Topor");
		axe.AddComponent<SpriteRenderer>().sprite = topor;
		axe.AddComponent<Animation>();
		axe.AddComponent<AudioSource>();
		axe.AddComponent<Topor>();
		axe.Spawn();

		GameObject pereriz = Make("Pereriz", "pereriz");
		pereriz.AddComponent<BoxCollider2D>();
		Pereriz p = pereriz.AddComponent<Pereriz>();
		pereriz.Spawn();

		GameObject handObject = Make("Hand", "Hand");
		handObject.transform.position = new Vector3(-5.457976f, -3.155601f, 0);
		handObject.AddComponent<SpriteRenderer>().sprite = hand;
		handObject.AddComponent<BoxCollider2D>();
		handObject.AddComponent<AudioSource>();
		handObject.AddComponent<HandDvizh>().handDefault = hand;
		handObject.AddComponent<HaND>();
		handObject.Spawn();

		// Instantiate copies the prefab with its children and spawns the copy at once, so it
		// enters the scene right after Hand. The current log sits at z 1, is drawn above the next
		// log with sortingOrder 1, and is the only copy whose cut colliders are switched on.
		p.CurrentPoleno = (GameObject)Object.Instantiate(log, new Vector3(-3.231714f, -1.6f, 1), Quaternion.identity);
		p.CurrentPoleno.tag = "CurrentPoleno";
		p.CurrentPoleno.GetComponent<SpriteRenderer>().sortingOrder = 1;
		// FindChild searches the copy's own children, because Copy gives each cloned transform a
		// fresh child list.
		p.CurrentPoleno.transform.FindChild("partWrong").GetComponent<PolygonCollider2D>().enabled = true;
		p.CurrentPoleno.transform.FindChild("partRight").GetComponent<PolygonCollider2D>().enabled = true;
		// The next log keeps the prefab's tag and its disabled colliders, and waits further left
		// at x -6.371623.
		p.NextPoleno = (GameObject)Object.Instantiate(log, new Vector3(-6.371623f, -1.6f, 0), Quaternion.identity);
		p.PolenoPrefab = log;
		p.lose = lose;
		p.red = red;
		p.rate = rate;
		p.BloodHand = S("BloodHand");
		p.handFree = S("handFree");
		p.otbross = S("otbross");
		p.toporsBroke = new[] { S("toporsBroke0"), S("toporsBroke1"), S("toporsBroke2") };
		p.minSpeed = 2;
		p.maxSpeed = 5;
		// The three plc objects are neither parented nor spawned here; each one gets a
		// Rigidbody2D.
		p.plc1 = Make("plc1");
		p.plc2 = Make("plc2");
		p.plc3 = Make("plc3");
		foreach (GameObject plc in new[] { p.plc1, p.plc2, p.plc3 }) plc.AddComponent<Rigidbody2D>();

		GameObject cut = Make("CutButton");
		cut.AddComponent<BoxCollider2D>();
		cut.AddComponent<CutButton>();
		cut.Spawn();

		GameObject hint = Make("Hint");
		hint.AddComponent<BoxCollider2D>();
		GameObject tip = Make("tip", "Untagged", hint);
		tip.AddComponent<SpriteRenderer>().enabled = false;
		hint.AddComponent<Hint>().tip = tip;

		GameObject play = Make("Play");
		play.AddComponent<SpriteRenderer>().sprite = S("normPlay");
		play.AddComponent<BoxCollider2D>();
		play.AddComponent<AudioSource>();
		Play playScript = play.AddComponent<Play>();
		playScript.ScoreArea = scoreArea;
		playScript.Pause = pause;
		playScript.hint = hint;
		play.Spawn();

		GameObject check = Make("AuCheck");
		AuCheck auCheck = check.AddComponent<AuCheck>();
		// normPlay is the very sprite object Play shows now, not a new sprite with the same name.
		auCheck.normPlay = play.GetComponent<SpriteRenderer>().sprite;
		auCheck.wait = S("wait");
		auCheck.PlayButton = play;
		check.Spawn();
		// Hint is spawned only after AuCheck, so its scripts run after Play and AuCheck in each
		// frame.
		hint.Spawn();

		GameObject volume = Make("Volume");
		volume.AddComponent<GUITexture>().texture = T("sOn");
		Volume v = volume.AddComponent<Volume>();
		// sOn is the same Texture instance that the GUITexture starts with, so the first toggle
		// can swap the texture back by reference.
		v.sOn = volume.GetComponent<GUITexture>().texture;
		v.sOff = T("sOff");
		v.Cam = cam;
		v.o1 = axe;
		v.o2 = handObject;
		v.o3 = play;
		v.o4 = cam;
		volume.Spawn();
	}
}
