// Stand-in for the Unity engine: Object, GameObject and the component base classes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string own_name;
		internal bool destroyed;

		public virtual string name {
			get { return own_name; }
			set { own_name = value; }
		}

		// A destroyed object counts as null, as in Unity.
		static bool gone (Object o) {
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			if (gone (a) || gone (b)) return gone (a) && gone (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return !gone (o);
		}

		public override bool Equals (object o) {
			return this == o as Object;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static Object Instantiate (Object original) {
			// Only objects from Resources.Load can be cloned here, and any other object makes the
			// cast throw, while Unity clones any object.
			return Player.Instantiate ((Prefab)original);
		}

		// The object goes at the end of the frame.
		public static void Destroy (Object obj) {
			// A component passed here becomes null and is ignored, while Unity destroys just that
			// component.
			Player.Destroy (obj as GameObject);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public Transform transform;

		public bool activeSelf { get; private set; } = true;

		// Joins the running scene.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Player.objects.Add (this);
		}

		// Live, active objects only.
		public static GameObject Find (string name) {
			return Player.objects.Find (go => go.activeSelf && go.name == name);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Player.Added (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return default (T);
		}

		public T[] GetComponents<T> () {
			List<T> found = new List<T> ();
			foreach (Component c in components) {
				if (c is T t) found.Add (t);
			}
			return found.ToArray ();
		}

		public void SetActiveRecursively (bool state) {
			// Only this object changes here, while Unity sets its children as well.
			activeSelf = state;
		}

		// Calls the parameterless method of that name, public or not, on each script of this object.
		public void SendMessage (string method_name) {
			Player.Send (this, method_name);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		public GUIText guiText {
			get { return GetComponent<GUIText> (); }
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public GUIText guiText {
			get { return gameObject.guiText; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> () {
			return gameObject.GetComponents<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Player.StartCoroutine (this, routine);
		}
	}
}
