/*
 * xUnit tests play the game end to end through Program's Start, Tap, Drag and Wait, in world
 * coordinates. They then read Manager's public fields, the objects found by name, the saved
 * BestScore and the Android calls the stub records. Open clears the prefs file, and Player.Run
 * resets all engine state, so each test starts from Title; Play and Swipe build on Open, and
 * SpawnFrames measures the spacing between spawns by stepping single frames. The state is static
 * and the prefs file sits in the working directory, so the tests rely on running one at a time, as
 * xUnit does within one class.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameplayTests {
	/// <summary>
	/// The call the Android stub records when an interstitial ad is asked for, in its
	/// class.method(arguments) form.
	/// </summary>
	const string ad = "com.unity3d.player.UnityPlayer.currentActivity.showInterstitialAd()";

	// From Title through the play button, with this best score saved; the help screen is up.
	static Manager Open (int best) {
		PlayerPrefs.DeleteAll ();
		// GetInt gives 0 for an unset key, so a best of 0 leaves the key out.
		if (best > 0) PlayerPrefs.SetInt ("BestScore", best);
		Program.Start (600, 1024);
		// Hits Title's play button at (0, -2).
		Program.Tap (0, -2);
		return GameObject.Find ("GameManager").GetComponent<Manager> ();
	}

	// Past the help screen, one second in: panels 1 and 2 are up.
	static Manager Play (int best = 0) {
		Manager manager = Open (best);
		// The help screen's box covers the whole view, so a tap at the centre dismisses it.
		Program.Tap (0, 0);
		Program.Wait (1);
		return manager;
	}

	// Drags the target panel to its own side, or to the other, then waits (0.5 s: for the next panel).
	static void Swipe (Manager manager, bool own_side = true, float wait = 0.5f) {
		GameObject panel = GameObject.Find (manager.target_obj_name);
		// An l_panel component marks a left panel. For its own side, a left panel goes to -1.5 and
		// a right one to 1.5; with own_side false the test left == own_side flips, e.g. a right
		// panel goes to -1.5.
		bool left = panel.GetComponent<l_panel> () != null;
		Vector3 p = panel.transform.position;
		Program.Drag (p.x, p.y, left == own_side ? -1.5f : 1.5f, p.y);
		Program.Wait (wait);
	}

	// Frames from one new panel to the next.
	static int SpawnFrames (Manager manager) {
		int count = manager.panel_count;
		while (manager.panel_count == count) Player.Frame ();
		count = manager.panel_count;
		int frames = 0;
		for (; manager.panel_count == count; frames++) Player.Frame ();
		return frames;
	}

	[Fact]
	public void HelpScreenHoldsTheGameUntilTapped () {
		Manager manager = Open (0);
		Program.Wait (1);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { "", "", "", "" }, new[] { manager.LevelLblTitle.text, manager.LevelLbl.text, manager.ScoreLblTitle.text, manager.ScoreLbl.text });
		// Two panels exist under the help screen even with time stopped.
		Assert.Equal (2, manager.panel_count);
		// The point (3, 0) is off centre but still inside the help screen's box.
		Program.Tap (3, 0);
		Program.Wait (1);
		Assert.Null (GameObject.Find ("how_to(Clone)"));
		Assert.Equal (new[] { "等级", "1", "得分", "0" }, new[] { manager.LevelLblTitle.text, manager.LevelLbl.text, manager.ScoreLblTitle.text, manager.ScoreLbl.text });
		Assert.NotNull (GameObject.Find ("2"));
	}

	[Fact]
	public void PanelsComeInOrderSinkingAndGrowingAndOnlyTheFrontOneMoves () {
		Manager manager = Play ();
		Transform first = GameObject.Find ("1").transform;
		Transform second = GameObject.Find ("2").transform;
		Assert.True (first.position.y < 1.5f);
		Assert.True (first.localScale.x > second.localScale.x && second.localScale.x > 0.2f);
		Assert.InRange (SpawnFrames (manager), 23, 25);
		Assert.NotNull (GameObject.Find ("4"));
		// Only the front panel follows the drag; the one behind keeps x 0.
		Program.Drag (0, 1.5f, 0.1f, 1.5f);
		Assert.Equal (0.1f, first.position.x, 3);
		Assert.Equal (0, second.position.x);
	}

	[Fact]
	public void CutToItsOwnSideScoresAndPassesTheTargetOn () {
		Manager manager = Play ();
		bool left = GameObject.Find ("1").GetComponent<l_panel> () != null;
		Swipe (manager);
		Assert.Null (GameObject.Find ("1"));
		Assert.NotNull (GameObject.Find (left ? "L_StarPS(Clone)" : "R_StarPS(Clone)"));
		Assert.Equal ("2", manager.target_obj_name);
		Assert.True (GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal ("1", manager.ScoreLbl.text);
	}

	[Fact]
	public void CutBeforeTheNextPanelComesScoresAtOnceAndTheNextOneCanBeCut () {
		Manager manager = Open (0);
		Program.Tap (0, 0);
		// There is no wait after the help screen, so the cut lands before panel 2 appears.
		Swipe (manager, true, 0);
		Assert.Null (GameObject.Find ("2"));
		Assert.Null (GameObject.Find ("1"));
		Assert.Equal (1, manager.clear_count);
		Program.Wait (0.5f);
		Swipe (manager);
		Assert.Equal (2, manager.clear_count);
	}

	[Fact]
	public void WrongSideEndsTheGameAndThePopupStartsANewOne () {
		Manager manager = Play (1);
		Swipe (manager);
		Swipe (manager);
		TextWriter console = Console.Out;
		// Console output is caught for the swipe that ends the game, since the stub's PlayOneShot
		// only prints the clip name.
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Swipe (manager, false);
		Console.SetOut (console);
		Assert.Contains ("sound: break", output.ToString ());
		Assert.Equal (0, Time.timeScale);
		// A saved best of 1 and two cuts make the new best 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("BestScore"));
		GUIText score = GameObject.Find ("score").guiText;
		Assert.Equal ("", score.text);
		// procGameOver fires 0.5 s of real time after the popup is made, though timeScale is 0.
		// The text is still empty right after the swipe's wait and is filled 12 frames later.
		Program.Wait (0.2f);
		Assert.Equal ("最高得分  2\n本次得分  2", score.text);
		Assert.Equal (0, manager.clear_count);
		Assert.DoesNotContain (ad, AndroidJavaObject.calls);
		Program.Wait (1.5f);
		Assert.Contains (ad, AndroidJavaObject.calls);
		// Hits the popup's play button at (0, -1), which starts Main again with a new Manager and
		// the help screen.
		Program.Tap (0, -1);
		Manager next = GameObject.Find ("GameManager").GetComponent<Manager> ();
		Assert.NotSame (manager, next);
		Assert.Equal (1, next.level);
		Assert.NotNull (GameObject.Find ("how_to(Clone)"));
	}

	[Fact]
	public void PanelGrownPastFullSizeEndsTheGameAndKeepsAHigherBest () {
		Play (5);
		// Nothing is cut: after 14 s no panel has yet grown too far, and within 1.5 s more one
		// has. The score of 0 leaves the saved 5.
		Program.Wait (14);
		Assert.Null (GameObject.Find ("gameover_popup(Clone)"));
		Program.Wait (1.5f);
		Assert.NotNull (GameObject.Find ("gameover_popup(Clone)"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (5, PlayerPrefs.GetInt ("BestScore"));
	}

	[Fact]
	public void TenClearsRaiseTheLevel () {
		Manager manager = Play ();
		int level_one = SpawnFrames (manager);
		// Ten cuts at level 1 raise the level to 2.
		for (int i = 0; i < 10; i++) Swipe (manager);
		Assert.Equal (2, manager.level);
		Assert.NotNull (GameObject.Find ("levelup(Clone)"));
		Assert.NotNull (GameObject.Find ("Bar0"));
		// levelup's event comes at 1 s of real time, so the popup is gone by 1.1 s.
		Program.Wait (1.1f);
		Assert.Null (GameObject.Find ("levelup(Clone)"));
		Assert.True (SpawnFrames (manager) < level_one);
		// Set directly rather than by cuts; at level 10 a panel comes every 3 or 4 frames.
		manager.level = 10;
		Assert.InRange (SpawnFrames (manager), 3, 4);
	}

	[Fact]
	public void FiveOfTenClearsShowHalfTheBar () {
		Manager manager = Play ();
		for (int i = 0; i < 5; i++) Swipe (manager);
		// GameObject.Find sees only active objects, so after five of ten clears Bar50 alone is
		// active.
		for (int n = 0; n <= 100; n += 10) Assert.Equal (n == 50, GameObject.Find ("Bar" + n) != null);
	}

	[Fact]
	public void PauseStopsTimeAndAsksForAnAdUnlessResumedFirst () {
		Play ();
		// Taps the pause button at (2.3, 6); a second tap there resumes.
		Program.Tap (2.3f, 6);
		Assert.Equal (0, Time.timeScale);
		Assert.Null (GameObject.Find ("pausenormalred"));
		Program.Wait (1);
		Program.Tap (2.3f, 6);
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (GameObject.Find ("pausenormalred"));
		// After resuming, no ad comes within 3 s; paused again without resuming, one comes within
		// 2.1 s.
		Program.Wait (3);
		Assert.DoesNotContain (ad, AndroidJavaObject.calls);
		Program.Tap (2.3f, 6);
		Program.Wait (2.1f);
		Assert.Contains (ad, AndroidJavaObject.calls);
	}

	[Fact]
	public void NewRecordShowsOnceWhenTheScorePassesASavedBest () {
		Manager manager = Play (3);
		// Three cuts only equal the saved best of 3, so no popup yet. The fourth passes it; that
		// popup is gone 1.1 s later and does not come back on the fifth.
		for (int i = 0; i < 3; i++) Swipe (manager);
		Assert.Null (GameObject.Find ("new_record(Clone)"));
		Swipe (manager);
		Assert.NotNull (GameObject.Find ("new_record(Clone)"));
		Program.Wait (1.1f);
		Assert.Null (GameObject.Find ("new_record(Clone)"));
		Swipe (manager);
		Assert.Null (GameObject.Find ("new_record(Clone)"));

		// Play clears the prefs again, so with no saved best, two cuts show no popup.
		manager = Play ();
		for (int i = 0; i < 2; i++) Swipe (manager);
		Assert.Null (GameObject.Find ("new_record(Clone)"));
	}

	[Fact]
	public void ReleasedBetweenTheMarksNeitherScoresNorEndsTheGame () {
		Manager manager = Play ();
		bool seen_left = false, seen_right = false;
		for (int i = 0; i < 8 && !(seen_left && seen_right); i++) {
			GameObject panel = GameObject.Find (manager.target_obj_name);
			if (panel.GetComponent<l_panel> () != null) seen_left = true;
			else seen_right = true;
			float y = panel.transform.position.y;
			// Drags to -0.15 and then across to 0.15, both short of the ±1.5 that Swipe uses;
			// neither release scores or ends the game.
			Program.Drag (0, y, -0.15f, y);
			Program.Wait (0.2f);
			Program.Drag (-0.15f, y, 0.15f, y);
			Program.Wait (0.2f);
			Assert.Equal (i, manager.clear_count);
			Assert.Equal (1, Time.timeScale);
			Assert.NotNull (panel);
			// A full cut moves the target on, so the loop tries new panels until it has seen one
			// from each side or eight in all.
			Swipe (manager);
		}
	}
}
