// The start: builds the scenes, starts at Title and turns typed commands (world coordinates) into
// frames and input. Arguments: the screen's width and height.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		// Exactly two arguments set the size, and any other count falls back to 600 by 1024; an
		// argument that is not a number makes int.Parse throw before the game starts.
		Start (args.Length == 2 ? int.Parse (args[0]) : 600, args.Length == 2 ? int.Parse (args[1]) : 1024);
		string line;
		// Input ends at the end of the stream or at a line that trims to quit; every other line
		// goes to Command, which ignores a blank one.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Command (line);
		}
		Console.WriteLine ("quit");
		// Quit sends OnApplicationQuit to the active scripts and then destroys every object, so it
		// comes after the loop, once.
		Player.Quit ();
	}

	public static void Start (int width, int height) {
		Scenes.Register ();
		Player.Run ("Title");
		Screen.width = width;
		Screen.height = height;
		Player.Frame ();
	}

	static void Command (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		try {
			// The key joins the verb with the count of arguments, so "tap 1 2" becomes "tap 2"; a
			// known verb with the wrong count matches no case and reaches the usage line below.
			switch (word[0] + " " + (word.Length - 1)) {
			case "tap 2":
				Tap (Number (word[1]), Number (word[2]));
				return;
			case "drag 4":
				Drag (Number (word[1]), Number (word[2]), Number (word[3]), Number (word[4]));
				return;
			case "wait 1":
				Wait (Number (word[1]));
				return;
			case "load 1":
				Application.LoadLevel (word[1]);
				// LoadLevel only marks the scene, and Frame builds it at its end. The first of the
				// two frames builds it and runs Awake; the second runs Start and a first Update on
				// the new scripts.
				Wait (2 / 60f);
				return;
			case "pause 0":
				Player.Pause (true);
				return;
			case "resume 0":
				Player.Pause (false);
				return;
			case "show 0":
				Show ();
				return;
			}
		} catch (FormatException) {
		}
		// An unknown command ends up here, and so does a number that float.Parse rejects, through
		// the catch, so bad input prints the usage instead of ending the program.
		Console.WriteLine ("not a command: " + line + " (tap X Y, drag X1 Y1 X2 Y2, wait SECONDS, load SCENE, pause, resume, show, quit)");
	}

	static float Number (string word) {
		// The invariant culture makes a dot the decimal mark whatever the machine's locale, so
		// "1.5" reads the same everywhere.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	// Press one frame, release the next.
	public static void Tap (float x, float y) {
		// Player.Frame compares touching with the previous frame. The press frame sends
		// OnMouseDown to the box under the point, and the next frame sends OnMouseUp to that same
		// object.
		Player.touch = new Vector2 (x, y);
		Player.touching = true;
		Player.Frame ();
		Player.touching = false;
		Player.Frame ();
	}

	// Press, ten frames of moving, release.
	public static void Drag (float x1, float y1, float x2, float y2) {
		Player.touch = new Vector2 (x1, y1);
		Player.touching = true;
		Player.Frame ();
		for (int i = 1; i <= 10; i++) {
			// Step i lies i tenths of the way, e.g. from x 0 to 1 it goes 0.1, 0.2 up to 1.0, so
			// the release frame is at the end point; twelve frames in all.
			Player.touch = new Vector2 (x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
			Player.Frame ();
		}
		Player.touching = false;
		Player.Frame ();
	}

	public static void Wait (float seconds) {
		// Seconds become frames at 60 per second, rounded: 0.5 gives 30, 0.2 gives 12, and
		// anything under 1/120 gives none. Frames still run when timeScale is 0; only scaled time
		// stands still.
		for (int i = (int)Math.Round (seconds * 60); i > 0; i--) Player.Frame ();
	}

	static void Show () {
		foreach (GameObject go in Player.objects) {
			if (!go.activeSelf) continue;
			Vector3 p = go.transform.position;
			Vector3 s = go.transform.localScale;
			string line = string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}) scale ({3:0.##}, {4:0.##})", go.name, p.x, p.y, s.x, s.y);
			foreach (Component c in go.GetComponents<Component> ()) {
				// Every object has a Transform, so it is left out of the list of component names.
				if (!(c is Transform)) line += " " + c.GetType ().Name;
			}
			GUIText text = go.guiText;
			// The bool test is false for a missing or destroyed GUIText; newlines are escaped to
			// keep one output line per object.
			if (text) line += string.Format (CultureInfo.InvariantCulture, " \"{0}\" size {1} offset ({2}, {3})", text.text.Replace ("\n", "\\n"), text.fontSize, text.pixelOffset.x, text.pixelOffset.y);
			Console.WriteLine (line);
		}
	}
}
