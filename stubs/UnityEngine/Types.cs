// Plain stand-in for the Unity engine's components, values and services: only what src/ uses.
// Sound, vibration and the store page just print a line; forces are taken, not simulated.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public class Sprite : Object {}
	public class Texture : Object {}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color32 color = new Color32(255, 255, 255, 255);
		public int sortingOrder;
	}

	public class Collider2D : Behaviour {}
	public class BoxCollider2D : Collider2D {}
	public class PolygonCollider2D : Collider2D {}

	public class Rigidbody2D : Component {
		public void AddForceAtPosition (Vector2 force, Vector2 position) {}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset = new Rect(0, 0, 64, 64);
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true for good in this stub; in Unity it turns false when the clip ends
		/// or Stop is called.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public record struct Vector2 (float x, float y);
	public record struct Vector3 (float x, float y, float z);
	public record struct Rect (float x, float y, float width, float height);
	public record struct Color32 (byte r, byte g, byte b, byte a);

	public struct Quaternion {
		public static Quaternion identity;
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Space, R }

	public static class Input {
		// Keys pressed before this frame; cleared when it ends.
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains(key);
		}
	}

	public enum SystemLanguage { English, Russian }

	public static class Application {
		public static int loadedLevel;
		// Builds the level's scene; the host sets it.
		public static System.Action<int> load;

		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}

		public static void LoadLevel (int level) {
			foreach (GameObject o in GameObject.scene.ToArray()) Object.Destroy(o);
			loadedLevel = level;
			load(level);
		}

		public static void OpenURL (string url) {
			Debug.Log("open " + url);
		}
	}

	/// <summary>
	/// Values live only in memory in this stub and are lost when the process ends, unlike Unity,
	/// which stores them on disk.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			Debug.Log("vibrate");
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Social {
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore (long score, string board, System.Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ShowLeaderboardUI () {
			Active.ShowLeaderboardUI();
		}

		public static void ShowAchievementsUI () {
			Active.ShowAchievementsUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate (System.Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, System.Action<bool> callback);
		void ShowLeaderboardUI ();
		void ShowAchievementsUI ();
	}
}
