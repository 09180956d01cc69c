// Stand-in for the Unity engine: time, input, screen, log, saved settings, resources and levels.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	// Each frame is 1/60 s of real time; deltaTime is that times timeScale.
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Tick () {
			realtimeSinceStartup += 1 / 60f;
			deltaTime = timeScale / 60f;
			time += deltaTime;
		}

		internal static void Reset () {
			timeScale = 1;
			deltaTime = time = realtimeSinceStartup = 0;
		}
	}

	public static class Input {
		internal static bool down;

		// In screen pixels.
		public static Vector3 mousePosition { get; internal set; }

		// True in the frame of a press.
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}
	}

	public static class Screen {
		public static int width = 600;
		public static int height = 1024;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine (message);
		}
	}

	// Kept as key=value lines in a file in the working directory.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () {
			Dictionary<string, int> prefs = new Dictionary<string, int> ();
			if (File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					string[] pair = line.Split ('=', 2);
					prefs[pair[0]] = int.Parse (pair[1]);
				}
			}
			return prefs;
		}

		// 0 when unset.
		public static int GetInt (string key) {
			Read ().TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Read ();
			prefs[key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> p in prefs) lines.Add (p.Key + "=" + p.Value);
			File.WriteAllLines (file, lines);
		}

		public static void DeleteAll () {
			File.Delete (file);
		}
	}

	// What Resources.Load hands out: the prefab registered under its path.
	class Prefab : Object {
		internal string path;
	}

	public static class Resources {
		public static Object Load (string path) {
			if (!Player.prefabs.ContainsKey (path)) return null;
			return new Prefab { path = path, name = Path.GetFileName (path) };
		}
	}

	public static class Application {
		// The level is loaded at the end of the frame.
		public static void LoadLevel (string name) {
			Player.pending_level = name;
		}
	}

	public static class Physics2D {
		// The newest enabled box of a live, active object that holds the point.
		public static Collider2D OverlapPoint (Vector2 point) {
			for (int i = Player.objects.Count - 1; i >= 0; i--) {
				GameObject go = Player.objects[i];
				BoxCollider2D box = go.GetComponent<BoxCollider2D> ();
				if (!go.activeSelf || box == null || !box.enabled) continue;
				Vector3 p = go.transform.position;
				Vector3 s = go.transform.localScale;
				if (Math.Abs (point.x - p.x) <= box.size.x * s.x / 2 && Math.Abs (point.y - p.y) <= box.size.y * s.y / 2) return box;
			}
			return null;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
