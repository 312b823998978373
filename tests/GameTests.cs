/*
 * Drives the game through Host.Command with the same text commands the host reads from standard
 * input, then checks scene objects, PlayerPrefs and printed output. xUnit builds a new GameTests
 * for each test, and its constructor resets the static engine state (prefs, timeScale,
 * Social.Active, the offline variable and the UI culture). It then sends console output into a
 * buffer and loads the scene, so each test begins after the first frame. A wait of s seconds plays
 * round(s × 60) frames at deltaTime timeScale/60, so the timings asserted below follow from frame
 * counts.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the engine's state is static. Each test starts from a fresh scene and zeroed prefs.
public class GameTests {
	/// <summary>
	/// Debug.Log writes to the console too, so log lines such as "vibrate", "takes no mouse" and
	/// "leaderboard …" land here, where the tests can search them.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		// Clearing the platform lets Activate create a new one with no scores; otherwise best
		// scores reported in an earlier test would carry over.
		Social.Active = null;
		Environment.SetEnvironmentVariable("PLAY_GAMES_OFFLINE", null);
		// With the invariant culture, systemLanguage reads as English; tests that need Russian
		// switch to ru-RU themselves.
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Console.SetOut(output);
		Host.Load();
	}

	static void Run (params string[] commands) {
		foreach (string command in commands) Host.Command(command);
	}

	/// <summary>
	/// GameObject.Find returns null for an object outside the scene, so Get then throws; tests that
	/// expect absence call Find directly.
	/// </summary>
	static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The parent must be in the scene, but the child is found through its transform's child list,
	/// not by a scene search.
	/// </summary>
	static string Text (string parent, string child) {
		return GameObject.Find(parent).transform.FindChild(child).guiText.text;
	}

	/// <summary>
	/// Five seconds is 300 frames, enough for the asserts in PlayStartsTheGame to hold: Hand speed
	/// 5 and Play's alpha 0.
	/// </summary>
	static void StartGame () {
		Run("tap Play", "wait 5");
	}

	[Fact]
	public void SignInUnlocksPlayAndRefusalKeepsItLocked () {
		Assert.Equal("normPlay", Get<SpriteRenderer>("Play").sprite.name);
		Assert.True(Get<BoxCollider2D>("Play").enabled);
		Assert.Null(GameObject.Find("AuCheck"));

		// The variable is read when sign-in runs, so it is set before Host.Load rebuilds the
		// scene.
		Environment.SetEnvironmentVariable("PLAY_GAMES_OFFLINE", "1");
		Host.Load();
		Run("wait 1", "tap Play");
		Assert.Equal("wait", Get<SpriteRenderer>("Play").sprite.name);
		Assert.NotNull(GameObject.Find("AuCheck"));
		// Mouse commands print this line when the object has no enabled collider and no enabled
		// GUITexture.
		Assert.Contains("Play takes no mouse", output.ToString());
	}

	[Fact]
	public void PlayStartsTheGame () {
		// Enter, exit, enter ends hovered, so Play's scale is 1.1.
		Run("enter Play", "exit Play", "enter Play");
		Assert.Equal(1.1f, GameObject.Find("Play").transform.localScale.x, 3);
		Run("down Play");
		Assert.True(Get<AudioSource>("Play").isPlaying);
		Run("up Play");
		Assert.Null(GameObject.Find("Hint"));
		Assert.Null(Get<BoxCollider2D>("Play"));
		Assert.True(Get<AudioSource>("Camera").isPlaying);
		Run("wait 1.8");
		Assert.False(Get<AudioSource>("Camera").mute);
		Assert.Null(GameObject.Find("Pause"));
		Run("wait 1");
		Assert.Single(GameObject.scene, o => o.name == "Pause");
		Assert.Single(GameObject.scene, o => o.name == "ScoreArea");
		Assert.Equal(0f, Get<HandDvizh>("Hand").speed);
		Run("wait 1.5");
		Assert.Equal(5f, Get<HandDvizh>("Hand").speed);
		Assert.Equal(5f, GameObject.FindGameObjectWithTag("CurrentPoleno").GetComponent<Polena>().speed);
		Assert.Equal(5f, GameObject.FindGameObjectWithTag("NextPoleno").GetComponent<Polena>().speed);
		Assert.Equal(0, Get<SpriteRenderer>("Play").color.a);
	}

	[Fact]
	public void HandMovesAndHanderResetsIt () {
		StartGame();
		float x = GameObject.Find("Hand").transform.position.x;
		Run("wait 1");
		Assert.Equal(x + 3f, GameObject.Find("Hand").transform.position.x, 3);
		// Find takes the first match in scene order, so while several logs are alive, "partRight"
		// names the part of the oldest one still in the scene. Touch sends OnTriggerEnter2D both
		// ways only if both objects have an enabled collider.
		Run("touch Pereriz partRight", "tap CutButton", "wait 1.1", "touch Hand Hander");
		float speed = Get<Level>("Level").speed;
		Assert.Equal("handDefault", Get<SpriteRenderer>("Hand").sprite.name);
		Assert.Equal(speed, Get<HandDvizh>("Hand").speed);
		Assert.Equal(speed, GameObject.FindGameObjectWithTag("NextPoleno").GetComponent<Polena>().speed);
		Assert.Single(GameObject.scene, o => o.name == "Hander");
	}

	[Fact]
	public void RightCutScoresAndBringsTheNextLog () {
		StartGame();
		Pereriz pereriz = Get<Pereriz>("Pereriz");
		GameObject current = pereriz.CurrentPoleno, next = pereriz.NextPoleno;
		// No frame runs between these two commands; the tap alone moves the logs along and sets
		// the score.
		Run("touch Pereriz partRight", "tap CutButton");
		Assert.DoesNotContain("achievements", output.ToString());
		Assert.Equal("1", Text("ScoreArea", "Score"));
		Assert.Equal("1", Text("ScoreArea", "ScoreShadow"));
		Assert.Equal("otbros", current.tag);
		Assert.Same(next, pereriz.CurrentPoleno);
		Assert.Equal("CurrentPoleno", next.tag);
		Assert.True(next.transform.FindChild("partRight").GetComponent<PolygonCollider2D>().enabled);
		Assert.Equal("NextPoleno", pereriz.NextPoleno.tag);
		Assert.Contains(pereriz.NextPoleno, GameObject.scene);
		float speed = Get<Level>("Level").speed;
		Assert.InRange(speed, 2f, 4.99f);
		Assert.Equal(speed, Get<Topor>("Topor").RotateSpeed);
		Assert.Equal(-5f, Get<HandDvizh>("Hand").speed);
		Run("wait 1.1");
		Assert.DoesNotContain(current, GameObject.scene);
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void SecondCutWaitsForTheCooldown () {
		StartGame();
		// Each "key" command plays exactly one frame and then clears the key. The first Space
		// comes too soon after the tap and scores nothing, while a Space after 0.4 s (24 frames)
		// raises Score to 2.
		Run("touch Pereriz partRight", "tap CutButton", "touch Pereriz partRight", "key Space");
		Assert.Equal(1, PlayerPrefs.GetInt("Score"));
		Run("wait 0.4", "key Space");
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void CutIsIgnoredWhilePausedAndAfterGameOver () {
		StartGame();
		// While paused, neither the tap nor the key scores. Score stays 0 here because the pause
		// tap came before any cut.
		Run("touch Pereriz partRight", "tap Pause", "tap CutButton", "key Space");
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		// Touching Hand ends the run; a cut after that still leaves the score at 0.
		Run("tap Pause", "touch Pereriz Hand", "wait 0.1", "touch Pereriz partRight", "tap CutButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void ThirdWrongCutEndsTheRun () {
		StartGame();
		Run("touch Pereriz partRight", "tap CutButton", "wait 0.4", "touch Pereriz partWrong", "tap CutButton");
		Assert.Equal("toporsBroke0", Get<SpriteRenderer>("Topor").sprite.name);
		Run("wait 0.4", "tap CutButton");
		Assert.Null(GameObject.Find("lose"));
		Run("wait 0.4", "tap CutButton");
		Assert.Equal("toporsBroke2", Get<SpriteRenderer>("Topor").sprite.name);
		Assert.Equal("Score: 1", Text("lose", "Score"));
		Assert.Equal("Best score: 1", Text("lose", "BScoreShadow"));
		Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal("0", Text("ScoreArea", "Score"));
		Assert.Equal(0f, Get<HandDvizh>("Hand").speed);
	}

	[Fact]
	public void BestScoreStaysWhenNotBeaten () {
		PlayerPrefs.SetInt("BestScore", 7);
		StartGame();
		Run("touch Pereriz partRight", "tap CutButton", "touch Pereriz Hand", "wait 0.1");
		Assert.Equal("Score: 1", Text("lose", "Score"));
		Assert.Equal("Best score: 7", Text("lose", "BScore"));
		Assert.Equal(7, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void HandCutEndsTheRunInBlood () {
		StartGame();
		Run("touch Pereriz Hand", "wait 0.1");
		Assert.Contains("vibrate", output.ToString());
		Assert.NotNull(GameObject.Find("red"));
		Assert.True(Get<AudioSource>("Hand").isPlaying);
		Assert.Equal(3, GameObject.scene.FindAll(o => o.name.StartsWith("plc")).Count);
		Assert.False(Get<GUITexture>("Pause").enabled);
		Assert.Equal("BloodHand", Get<SpriteRenderer>("Hand").sprite.name);
		Assert.Equal(0f, GameObject.FindGameObjectWithTag("CurrentPoleno").GetComponent<Polena>().speed);
		Assert.Equal("Best score: 0", Text("lose", "BScore"));
		Assert.Null(GameObject.Find("rate"));
		Run("wait 1");
		Assert.Null(GameObject.Find("red"));
	}

	[Fact]
	public void RateDialogAnswersAfterTwoSecondsAndNotOnceRated () {
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		StartGame();
		// "wait 300" is 18000 frames. Under ru-RU the dialog shows RusRate, and its buttons'
		// colliders stay off at first, so the early tap on later prints "takes no mouse" and
		// leaves the dialog open.
		Run("wait 300", "touch Pereriz Hand", "wait 0.1", "tap later");
		Assert.Equal("RusRate", Get<SpriteRenderer>("rate").sprite.name);
		Assert.False(Get<BoxCollider2D>("CutButton").enabled);
		Assert.Contains("later takes no mouse", output.ToString());
		// After two seconds the buttons take taps. "later" closes the dialog, turns CutButton back
		// on, and stores no rate value.
		Run("wait 2", "tap later");
		Assert.Null(GameObject.Find("rate"));
		Assert.True(Get<BoxCollider2D>("CutButton").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));

		// "never" and "yes" both store rate 5, and with rate 5 the dialog no longer appears after
		// a later run.
		Run("wait 301", "touch Pereriz Hand", "wait 2.1", "tap never");
		Assert.Null(GameObject.Find("rate"));
		Assert.Equal(5, PlayerPrefs.GetInt("rate"));
		Run("wait 301", "touch Pereriz Hand", "wait 0.1");
		Assert.Null(GameObject.Find("rate"));

		PlayerPrefs.SetInt("rate", 0);
		Run("touch Pereriz Hand", "wait 2.1", "tap yes");
		Assert.Equal(5, PlayerPrefs.GetInt("rate"));
		Assert.Contains("open market://", output.ToString());
		Assert.True(Get<BoxCollider2D>("CutButton").enabled);
	}

	[Fact]
	public void RetryPutsTheGameBack () {
		StartGame();
		Run("touch Pereriz partWrong", "tap CutButton", "wait 0.4", "tap CutButton", "wait 0.4", "tap CutButton", "tap Retry");
		Assert.Null(GameObject.Find("lose"));
		Assert.True(Get<GUITexture>("Pause").enabled);
		Assert.Equal("topor", Get<SpriteRenderer>("Topor").sprite.name);
		Assert.Equal("handDefault", Get<SpriteRenderer>("Hand").sprite.name);
		// Exact equality holds because Retry puts Hand back at the x that Scene.Build gave it; one
		// second later it sits 3 units to the right.
		Assert.Equal(-5.457976f, GameObject.Find("Hand").transform.position.x);
		Run("wait 1");
		Assert.Equal(-2.457976f, GameObject.Find("Hand").transform.position.x, 3);
		Run("touch Pereriz partWrong", "tap CutButton");
		Assert.Equal("toporsBroke0", Get<SpriteRenderer>("Topor").sprite.name);
	}

	[Fact]
	public void RateButtonShowsSoonAndTheLeaderboard () {
		StartGame();
		Run("touch Pereriz partRight", "tap CutButton", "touch Pereriz Hand", "wait 0.1", "tap Rate");
		Assert.Equal("Rating coming SOON", Text("Soon", "Text"));
		// The platform keeps the best reported score for each board, and "tap Rate" makes it print
		// that board, here with 1.
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 1", output.ToString());
		Run("wait 1.1");
		Assert.Null(GameObject.Find("Soon"));
		// systemLanguage reads CurrentUICulture on every call, so switching culture mid-test
		// changes the next text shown.
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		Run("tap Rate", "wait 0.1");
		Assert.Equal("Рейтинг СКОРО будет доступен", Text("Soon", "Text"));
	}

	[Fact]
	public void PauseStopsAndRestartsTime () {
		StartGame();
		Run("tap Pause");
		// With timeScale 0, Frame sets deltaTime to 0, so the timer and the hand position stay put
		// for the whole 60 frames.
		float x = GameObject.Find("Hand").transform.position.x, timer = Get<Pereriz>("Pereriz").Timer;
		Run("wait 1");
		Assert.Equal(timer, Get<Pereriz>("Pereriz").Timer);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("play", Get<GUITexture>("Pause").texture.name);
		Assert.Equal(x, GameObject.Find("Hand").transform.position.x);
		Run("tap Pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("pause", Get<GUITexture>("Pause").texture.name);
	}

	[Fact]
	public void VolumeMutesAndUnmutes () {
		// Volume starts on sOn, so the first tap mutes and the second unmutes.
		Run("tap Volume");
		Assert.Equal("sOff", Get<GUITexture>("Volume").texture.name);
		Assert.True(Get<AudioSource>("Camera").mute);
		Assert.True(Get<AudioSource>("Play").mute);
		Run("tap Volume");
		Assert.Equal("sOn", Get<GUITexture>("Volume").texture.name);
		Assert.False(Get<AudioSource>("Topor").mute);
	}

	[Fact]
	public void HintShowsItsTipWhileHeld () {
		Run("down Hint");
		Assert.True(Get<SpriteRenderer>("tip").enabled);
		Assert.Equal(1.1f, GameObject.Find("Hint").transform.localScale.x, 3);
		Run("up Hint");
		Assert.False(Get<SpriteRenderer>("tip").enabled);
		Assert.Equal(1f, GameObject.Find("Hint").transform.localScale.x, 3);
	}

	[Fact]
	public void KeyRReloadsAndTheScoreSurvives () {
		StartGame();
		Run("touch Pereriz partRight", "tap CutButton");
		Pereriz before = Get<Pereriz>("Pereriz");
		// Host sees that the first scene object is gone after this frame and plays one more, as at
		// start-up. PlayerPrefs lives outside the scene, so the score of 1 carries over, and the
		// next cut makes it 2.
		Run("key R");
		Assert.NotSame(before, Get<Pereriz>("Pereriz"));
		Assert.NotNull(GameObject.Find("Hint"));
		StartGame();
		Run("touch Pereriz partRight", "tap CutButton");
		Assert.Equal("2", Text("ScoreArea", "Score"));
		Assert.DoesNotContain("Exception", output.ToString());
	}
}
