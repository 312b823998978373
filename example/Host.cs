// The engine's host part: loads the scene, then reads commands from standard input and plays frames, 60 a second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host {
	static Dictionary<string, string> mouse = new Dictionary<string, string> {
		{ "down", "OnMouseDown" }, { "up", "OnMouseUp" }, { "enter", "OnMouseEnter" }, { "exit", "OnMouseExit" }
	};

	static void Main () {
		Load();
		string line;
		while ((line = Console.In.ReadLine()) != null) Command(line);
	}

	// Builds the scene afresh and plays its first frame.
	public static void Load () {
		Application.load = Scene.Build;
		Application.LoadLevel(0);
		MonoBehaviour.Frame();
	}

	public static void Command (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length < 2) {
			if (w.Length > 0) Console.WriteLine("unknown command: " + line);
			return;
		}
		if (w[0] == "wait") {
			for (int i = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) MonoBehaviour.Frame();
			return;
		}
		KeyCode key;
		if (w[0] == "key" && Enum.TryParse(w[1], out key)) {
			Input.keys.Add(key);
			GameObject first = GameObject.scene[0];
			MonoBehaviour.Frame();
			// A reloaded scene plays its first frame before the next command, as at the start.
			if (!GameObject.scene.Contains(first)) MonoBehaviour.Frame();
			return;
		}
		if (w[0] != "tap" && w[0] != "touch" && w[0] != "show" && !mouse.ContainsKey(w[0])) {
			Console.WriteLine("unknown command: " + line);
			return;
		}
		GameObject o = Find(w[1]);
		if (o == null) return;
		if (w[0] == "tap") {
			if (Mouse(o, "down")) Mouse(o, "up");
		} else if (mouse.ContainsKey(w[0])) {
			Mouse(o, w[0]);
		} else if (w[0] == "touch" && w.Length > 2) {
			GameObject other = Find(w[2]);
			if (other != null && !MonoBehaviour.Touch(o, other)) Console.WriteLine(w[1] + " and " + w[2] + " don't meet: a collider is off");
		} else if (w[0] == "show") {
			Show(o);
		}
	}

	static GameObject Find (string name) {
		GameObject o = GameObject.Find(name);
		if (o == null) Console.WriteLine(name + " is not in the scene");
		return o;
	}

	static bool Mouse (GameObject o, string verb) {
		bool taken = MonoBehaviour.Mouse(o, mouse[verb]);
		if (!taken) Console.WriteLine(o.name + " takes no mouse");
		return taken;
	}

	// The object's position, art, texts, switches and sounds, and its scripts' public numbers, texts and flags.
	static void Show (GameObject o) {
		Console.WriteLine(o.name + " [" + o.tag + "]");
		foreach (Component c in o.components) {
			string line = "  " + c.GetType().Name;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				object v = f.GetValue(c);
				if (v is string || v is ValueType) line += " " + f.Name + "=" + v;
				else if (v is UnityEngine.Object && !(c is MonoBehaviour)) line += " " + f.Name + "=" + ((UnityEngine.Object)v).name;
			}
			Console.WriteLine(line);
		}
	}
}
