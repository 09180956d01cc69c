// The host's part: the scenes and prefabs that the Unity editor would hold, built in code with the
// scripts' fields set. Art is left out.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Must run before Player.Run, which builds scenes by these names. Prefab keys are the paths
	/// that Resources.Load is called with, and Instantiate names a clone after the last part of the
	/// path plus "(Clone)".
	/// </summary>
	public static void Register () {
		Player.Scene ("Title", TitleScene);
		Player.Scene ("Main", MainScene);
		Player.Scene ("GameOver", GameOverScene);
		// The 20 by 20 box covers the whole view: with orthographicSize 5 the 1024-pixel height
		// spans 10 units and 600 pixels span about 5.9. A tap anywhere reaches it while it is the
		// newest box there.
		Player.Prefab ("Prefabs/how_to", () => Button ("how_to", 0, 0, 20, 20));
		foreach (string panel in new[] { "panel_l1", "panel_l2", "panel_l3", "panel_r1", "panel_r2", "panel_r3" }) {
			// A foreach variable is fresh on each pass, so each lambda keeps its own panel name
			// rather than the last one.
			Player.Prefab ("Prefabs/" + panel, () => Panel (panel));
		}
		Player.Prefab ("Prefabs/L_StarPS", () => new GameObject ("L_StarPS"));
		Player.Prefab ("Prefabs/R_StarPS", () => new GameObject ("R_StarPS"));
		Player.Prefab ("Prefabs/levelup", () => Popup ("levelup", "procLevelUpAnimeFinished", 1));
		Player.Prefab ("Prefabs/new_record", () => Popup ("new_record", "procNewRecordFinished", 1));
		Player.Prefab ("Prefabs/gameover_popup", GameOverPopup);
	}

	static Camera MakeCamera () {
		GameObject go = new GameObject ("Main Camera");
		// Only x and y enter the camera's conversions; the z of -10 is carried into the z of the
		// point they return.
		go.transform.position = new Vector3 (0, 0, -10);
		return go.AddComponent<Camera> ();
	}

	static GameObject Button (string name, float x, float y, float width, float height) {
		GameObject go = new GameObject (name);
		// The position converts from Vector2 with z 0; OverlapPoint centres the box on it and
		// scales it by localScale.
		go.transform.position = new Vector2 (x, y);
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
		return go;
	}

	static GUIText Label (string name, int font_size, float x, float y) {
		GameObject go = new GameObject (name);
		GUIText text = go.AddComponent<GUIText> ();
		text.fontSize = font_size;
		text.pixelOffset = new Vector2 (x, y);
		// Every label carries ResizeText as well.
		go.AddComponent<ResizeText> ();
		return text;
	}

	static void TitleScene () {
		MakeCamera ();
		GameObject ga = new GameObject ("GAv3");
		GoogleAnalyticsV3 tracker = ga.AddComponent<GoogleAnalyticsV3> ();
		// Build holds Awake back until the builder returns, so the tracker field is already set
		// when GoogleAnalyticsManager wakes, as in an edited scene.
		ga.AddComponent<GoogleAnalyticsManager> ().googleAnalytics = tracker;
		ga.AddComponent<LocalPushNotification> ();
		new GameObject ("DomobController").AddComponent<DomobController> ();
		new GameObject ("TitleManager").AddComponent<TitleManager> ();
		// The box spans x -1.5 to 1.5 and y -2.5 to -1.5, so a tap at (0, -2) hits it.
		Button ("play_button", 0, -2, 3, 1);
	}

	static void MainScene () {
		MakeCamera ().gameObject.AddComponent<CameraUtil> ();
		GameObject gm = new GameObject ("GameManager");
		Manager manager = gm.AddComponent<Manager> ();
		// Two sources, added in this order, which is the order GetComponents gives them back in.
		// PlayOneShot prints "sound: " followed by the clip's name.
		gm.AddComponent<AudioSource> ().clip = new AudioClip { name = "bgm" };
		gm.AddComponent<AudioSource> ().clip = new AudioClip { name = "break" };
		manager.LevelLblTitle = Label ("LevelLblTitle", 30, -260, 480);
		manager.LevelLbl = Label ("LevelLbl", 40, -260, 440);
		manager.ScoreLblTitle = Label ("ScoreLblTitle", 30, 120, 480);
		manager.ScoreLbl = Label ("ScoreLbl", 40, 120, 440);
		for (int n = 0; n <= 100; n += 10) {
			// Sets the public fields Bar0 to Bar100 by reflection, eleven in steps of ten.
			// GetField gives null for a missing name, so SetValue would throw there.
			typeof (Manager).GetField ("Bar" + n).SetValue (manager, new GameObject ("Bar" + n));
		}
		// Both boxes sit on the same spot. OverlapPoint takes the newest active one, so while both
		// are active, pausedisabled gets the tap.
		manager.stop_off_bt = Button ("pausenormalred", 2.3f, 6, 1, 1);
		manager.stop_on_bt = Button ("pausedisabled", 2.3f, 6, 1, 1);
	}

	static void GameOverScene () {
		MakeCamera ();
		new GameObject ("GameOverManager").AddComponent<GameOverManager> ();
		Button ("play_btn", 0, -2, 3, 1);
	}

	static GameObject Panel (string name) {
		GameObject go = new GameObject (name);
		go.AddComponent<Renderer> ();
		go.AddComponent<Animator> ();
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (5, 5);
		// OverlapPoint passes over a disabled box, so the panel can't be touched until its box is
		// enabled.
		box.enabled = false;
		return go;
	}

	static GameObject Popup (string name, string anim_event, float time) {
		GameObject go = new GameObject (name);
		go.AddComponent<AnimFinished> ();
		// The event fires once, when real time since the object was made reaches the given time,
		// so it runs even while timeScale is 0. At 60 frames a second, 1 s is 60 frames.
		go.AddComponent<Animator> ().AddEvent (anim_event, time);
		return go;
	}

	static GameObject GameOverPopup () {
		GameObject go = Popup ("gameover_popup", "procGameOver", 0.5f);
		GameObject score = new GameObject ("score");
		score.AddComponent<GUIText> ();
		go.GetComponent<AnimFinished> ().score_obj = score;
		// The play button is its own object, not a child of the popup, at (0, -1) with a 3 by 1
		// box.
		Button ("play_button", 0, -1, 3, 1);
		return go;
	}
}
