// Plain stand-in for the Unity engine's objects and frame loop: only what src/ and the host use. No renderer, no physics.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Removal happens at once in this stub: the component or the object with its children
		/// leaves the scene immediately. Unity instead waits until the end of the frame before it
		/// destroys anything.
		/// </summary>
		public static void Destroy (Object obj) {
			Component c = obj as Component;
			if (c != null) c.gameObject.components.Remove(c);
			else {
				Transform t = ((GameObject)obj).transform;
				if (t.parent != null) t.parent.children.Remove(t);
				t.gameObject.Remove();
			}
		}

		public static Object Instantiate (Object original) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.Spawn();
			return copy;
		}

		/// <summary>
		/// The rotation argument is ignored in this stub; Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object {
		// The live scene, oldest first; prefabs are never in it.
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public List<Component> components = new List<Component>();
		public Transform transform;

		/// <summary>
		/// A new GameObject is not added to the scene in this stub; it needs Spawn first. In Unity,
		/// a constructed object is live in the active scene straight away.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public static GameObject Find (string name) {
			return scene.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return scene.Find(o => o.tag == tag);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage (string method, object value = null) {
			foreach (Component c in components.ToArray()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && components.Contains(m)) m.Call(method, value);
			}
		}

		// Adds the object and its children to the scene.
		public void Spawn () {
			scene.Add(this);
			foreach (Transform child in transform.children) child.gameObject.Spawn();
		}

		internal void Remove () {
			scene.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.Remove();
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = new List<Component>();
			foreach (Component c in components) {
				Component cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			if (parent != null) copy.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Clone () {
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set { up = value; value.children.Add(this); }
		}

		public void Translate (Vector3 v) {
			position = new Vector3(position.x + v.x, position.y + v.y, position.z + v.z);
		}

		public Transform FindChild (string name) {
			return children.Find(c => c.name == name);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		bool started;

		public static void print (object message) {
			Debug.Log(message);
		}

		// Messages are private methods called by name, as the engine does; a script's exception is logged and play goes on.
		internal void Call (string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			} catch (System.Exception e) {
				Debug.Log(GetType().Name + "." + method + ": " + e);
			}
		}

		// One frame: every enabled script of a live object gets Start once, then Update.
		public static void Frame () {
			Time.deltaTime = Time.timeScale / 60f;
			foreach (GameObject o in GameObject.scene.ToArray()) {
				foreach (Component c in o.components.ToArray()) {
					MonoBehaviour m = c as MonoBehaviour;
					if (m == null || !m.enabled || !GameObject.scene.Contains(o) || !o.components.Contains(m)) continue;
					if (!m.started) {
						m.started = true;
						m.Call("Start");
					}
					m.Call("Update");
				}
			}
			Input.keys.Clear();
		}

		// Mouse messages reach an object only while it has an enabled collider or GUITexture.
		public static bool Mouse (GameObject o, string message) {
			GUITexture g = o.GetComponent<GUITexture>();
			if (Collider(o) == null && (g == null || !g.enabled)) return false;
			o.SendMessage(message);
			return true;
		}

		// Two enabled colliders meet: both objects get OnTriggerEnter2D with the other's collider.
		public static bool Touch (GameObject a, GameObject b) {
			Collider2D ca = Collider(a), cb = Collider(b);
			if (ca == null || cb == null) return false;
			a.SendMessage("OnTriggerEnter2D", cb);
			b.SendMessage("OnTriggerEnter2D", ca);
			return true;
		}

		static Collider2D Collider (GameObject o) {
			foreach (Component c in o.components) {
				Collider2D col = c as Collider2D;
				if (col != null && col.enabled) return col;
			}
			return null;
		}
	}
}
