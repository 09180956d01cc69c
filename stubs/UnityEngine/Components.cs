// Stand-in for the Unity engine: the built-in components that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class GUIText : Behaviour {
		public string text = string.Empty;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	// Orthographic: the screen's height spans twice orthographicSize world units.
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject go = Player.objects.Find (o => o.activeSelf && o.GetComponent<Camera> ());
				return go ? go.GetComponent<Camera> () : null;
			}
		}

		float unit {
			get { return orthographicSize * 2 / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3 (Screen.width / 2f + (p.x - c.x) / unit, Screen.height / 2f + (p.y - c.y) / unit, p.z - c.z);
		}
	}

	// No animation is played; the prefab's animation events fire once each, by real time since
	// the object was made, since the popups play while time is stopped.
	public class Animator : Behaviour {
		float made = Time.realtimeSinceStartup;
		List<KeyValuePair<string, float>> events = new List<KeyValuePair<string, float>> ();

		public void SetBool (string name, bool value) {
		}

		// Stand-in only: an animation event of the prefab's clip.
		public void AddEvent (string function_name, float time) {
			events.Add (new KeyValuePair<string, float> (function_name, time));
		}

		internal void Fire () {
			foreach (KeyValuePair<string, float> e in events.ToArray ()) {
				if (Time.realtimeSinceStartup - made < e.Value) continue;
				events.Remove (e);
				gameObject.SendMessage (e.Key);
			}
		}
	}
}
