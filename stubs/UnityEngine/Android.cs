// Stand-in for the Unity engine's Android bridge: the Java side on the device (Unity's activity with
// the Domob ad bridge, the alarm plugin) is not here. Each call is printed and kept in a list; none
// fails and nothing answers.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject {
		public static List<string> calls = new List<string> ();
		protected string class_name;

		public AndroidJavaObject (string class_name, params object[] args) {
			this.class_name = class_name;
		}

		public void Call (string method_name, params object[] args) {
			Record (method_name, args);
		}

		public void CallStatic (string method_name, params object[] args) {
			Record (method_name, args);
		}

		void Record (string method_name, object[] args) {
			string call = class_name + "." + method_name + "(" + string.Join (", ", args) + ")";
			calls.Add (call);
			Console.WriteLine ("android: " + call);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string class_name) : base (class_name) {
		}

		public T GetStatic<T> (string field_name) {
			return (T)(object)new AndroidJavaObject (class_name + "." + field_name);
		}
	}
}
