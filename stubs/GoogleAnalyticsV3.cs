// Stand-in for Google's analytics plugin: each hit is printed and kept in a list; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public List<string> hits = new List<string> ();

	public void StartSession () {
		Hit ("StartSession");
	}

	public void StopSession () {
		Hit ("StopSession");
	}

	public void LogScreen (string title) {
		Hit ("LogScreen " + title);
	}

	public void LogTiming (string category, long interval, string name, string label) {
		Hit ("LogTiming " + category + " " + interval + " " + name + " " + label);
	}

	void Hit (string hit) {
		hits.Add (hit);
		Debug.Log ("analytics: " + hit);
	}
}
