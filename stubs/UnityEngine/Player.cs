// Stand-in for the Unity engine's player: the frame loop that the editor's build would run. Scenes
// and prefabs are registered by name with a builder; the host (example/) calls Run, Frame, Pause
// and Quit, and sets the touch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Player {
		public static List<GameObject> objects = new List<GameObject> ();
		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		internal static string pending_level;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static List<MonoBehaviour> to_wake;
		static List<GameObject> to_destroy = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static int frame;

		// Where the finger is, in world units, and whether it is down.
		public static Vector3 touch;
		public static bool touching;
		static bool was_touching;
		static GameObject touched;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		public static void Scene (string name, Action build) {
			scenes[name] = build;
		}

		public static void Prefab (string path, Func<GameObject> build) {
			prefabs[path] = build;
		}

		// A fresh run at a scene: all state cleared.
		public static void Run (string scene) {
			foreach (GameObject go in objects) Gone (go);
			objects.Clear ();
			to_destroy.Clear ();
			routines.Clear ();
			AndroidJavaObject.calls.Clear ();
			touching = was_touching = false;
			touched = null;
			Time.Reset ();
			Screen.width = 600;
			Screen.height = 1024;
			pending_level = scene;
			Load ();
		}

		// Runs the builder, then Awake on the scripts it made, their fields set as the editor would.
		static GameObject Build (Func<GameObject> build) {
			to_wake = new List<MonoBehaviour> ();
			GameObject root = build ();
			List<MonoBehaviour> made = to_wake;
			to_wake = null;
			foreach (MonoBehaviour mb in made) Call (mb, "Awake");
			return root;
		}

		internal static void Added (Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (ReferenceEquals (mb, null)) return;
			if (to_wake != null) to_wake.Add (mb);
			else Call (mb, "Awake");
		}

		internal static GameObject Instantiate (Prefab prefab) {
			GameObject root = Build (prefabs[prefab.path]);
			root.name = prefab.name + "(Clone)";
			return root;
		}

		internal static void Destroy (GameObject go) {
			if (go) to_destroy.Add (go);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Step (r)) routines.Add (r);
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits in scaled time, anything else a frame.
		static bool Step (Routine r) {
			try {
				if (!r.body.MoveNext ()) return false;
			} catch (Exception e) {
				Report (e);
				return false;
			}
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.wake = Time.time + (w == null ? 0 : w.seconds);
			r.frame = frame;
			return true;
		}

		public static void Frame () {
			frame++;
			Time.Tick ();
			foreach (MonoBehaviour mb in Scripts ()) {
				if (mb.started) continue;
				mb.started = true;
				Call (mb, "Start");
			}
			Mouse ();
			foreach (MonoBehaviour mb in Scripts ()) {
				if (mb.started) Call (mb, "Update");
			}
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner) routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.wake && !Step (r)) routines.Remove (r);
			}
			foreach (GameObject go in objects.ToArray ()) {
				Animator anim = go.GetComponent<Animator> ();
				if (go.activeSelf && anim) anim.Fire ();
			}
			Flush ();
			if (pending_level != null) Load ();
		}

		static void Mouse () {
			Camera cam = Camera.main;
			if (cam) Input.mousePosition = cam.WorldToScreenPoint (touch);
			Input.down = touching && !was_touching;
			if (Input.down) {
				Collider2D hit = Physics2D.OverlapPoint (touch);
				touched = hit ? hit.gameObject : null;
				Send (touched, "OnMouseDown");
			} else if (touching) {
				Send (touched, "OnMouseDrag");
			} else if (was_touching) {
				Send (touched, "OnMouseUp");
				touched = null;
			}
			was_touching = touching;
		}

		// Destroys every object not kept by DontDestroyOnLoad and builds the scene.
		static void Load () {
			string level = pending_level;
			pending_level = null;
			if (!scenes.ContainsKey (level)) {
				Console.WriteLine ("Level '" + level + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects) {
				if (!go.kept) Destroy (go);
			}
			Flush ();
			Build (() => { scenes[level] (); return null; });
		}

		public static void Pause (bool paused) {
			foreach (MonoBehaviour mb in Scripts ()) Call (mb, "OnApplicationPause", paused);
		}

		// OnApplicationQuit to all, then every object destroyed, the newest first.
		public static void Quit () {
			foreach (MonoBehaviour mb in Scripts ()) Call (mb, "OnApplicationQuit");
			to_destroy.AddRange (objects);
			to_destroy.Reverse ();
			Flush ();
		}

		static void Flush () {
			while (to_destroy.Count > 0) {
				GameObject go = to_destroy[0];
				to_destroy.RemoveAt (0);
				if (!go) continue;
				foreach (Component c in go.components) {
					if (c is MonoBehaviour) Call (c, "OnDestroy");
				}
				Gone (go);
				objects.Remove (go);
			}
		}

		static void Gone (GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		// The scripts of live, active objects, as they stand now.
		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject go in objects) {
				if (go.activeSelf) found.AddRange (go.GetComponents<MonoBehaviour> ());
			}
			return found;
		}

		internal static void Send (GameObject go, string method_name) {
			if (!go) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ()) Call (mb, method_name);
		}

		// Calls a script's method by name, public or not, if it has one; an exception is printed
		// and the frame goes on, as Unity's console does.
		static void Call (Component target, string method_name, params object[] args) {
			if (!target) return;
			MethodInfo m = target.GetType ().GetMethod (method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace.Split ('\n')[0]);
		}
	}
}
