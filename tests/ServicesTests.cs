using System.Linq;
using UnityEngine;
using Xunit;

public class ServicesTests {
	const string activity = "com.unity3d.player.UnityPlayer.currentActivity.";
	const string alarm = "com.kaopiz.localpush.AlarmReceiver.";

	/// <summary>
	/// Keeps only log entries that begin with the prefix and cuts the prefix off, so
	/// "com.unity3d.player.UnityPlayer.currentActivity.showInterstitialAd()" becomes
	/// "showInterstitialAd()".
	/// </summary>
	static string[] Calls (string prefix) {
		return AndroidJavaObject.calls.Where (c => c.StartsWith (prefix)).Select (c => c.Substring (prefix.Length)).ToArray ();
	}

	[Fact]
	public void AdsAreSetUpShownAskedForAgainOnFailureAndRemovedAtQuit () {
		Program.Start (600, 1024);
		string[] banner = { "setKeyword(game)", "setUserGender(male)", "setUserBirthdayStr(2000-08-08)", "setUserPostcode(123456)", "addBannerAd(YOUR_PUBLISHER_ID, YOUR_INLINE_PPID, 320x50, isBottom)" };
		Assert.Equal (new[] { "addInterstitialAd(YOUR_PUBLISHER_ID, YOUR_INTERSTITIAL_PPID, 300x250)" }.Concat (banner), Calls (activity));
		// Clearing the log lets the next assertion see only calls made after startup.
		AndroidJavaObject.calls.Clear ();
		DomobController.instance.ShowInterstitialAd ();
		GameObject.Find ("DomobController").SendMessage ("onDomobAdFailed");
		Player.Quit ();
		// After the failure message the expected log repeats the whole banner setup, and
		// DestroyBanner() comes last, from Player.Quit.
		Assert.Equal (new[] { "showInterstitialAd()" }.Concat (banner).Append ("DestroyBanner()"), Calls (activity));
	}

	[Fact]
	public void OneTrackerLogsEachScreenAndItsStay () {
		Program.Start (600, 1024);
		GoogleAnalyticsV3 tracker = GoogleAnalyticsManager.instance.googleAnalytics;
		// The two and three second waits show up as the "Stay 2" and "Stay 3" timings. Main's
		// timing comes after StopSession, at quit.
		Program.Wait (2);
		Program.Tap (0, -2);
		Program.Tap (0, 0);
		Program.Wait (3);
		Assert.Same (tracker, GoogleAnalyticsManager.instance.googleAnalytics);
		Player.Quit ();
		Assert.Equal (new[] { "StartSession", "LogScreen Title", "LogTiming Stay 2 Title Title", "LogScreen Main", "StopSession", "LogTiming Stay 3 Main Main" }, tracker.hits);
	}

	[Fact]
	public void PushReminderIsSetWhileAwayAndAtQuit () {
		Program.Start (600, 1024);
		Player.Pause (true);
		Player.Pause (false);
		Player.Quit ();
		string reminder = "startAlarm(左右左右左, 左右左右左, 别总只顾着摸左边嘛～♡, 172800, 1)";
		// The expected log holds the same two removals and one start twice.
		Assert.Equal (new[] { "RemoveAlarm(1)", "RemoveAlarm(1)", reminder, "RemoveAlarm(1)", "RemoveAlarm(1)", reminder }, Calls (alarm));
	}

	[Fact]
	public void GameOverScreenAsksForAnAdAfterASecondAndPlaysAgain () {
		Program.Start (600, 1024);
		Application.LoadLevel ("GameOver");
		// The waits of 0.9 and then 0.2 seconds fall on either side of the one-second mark.
		Program.Wait (0.9f);
		Assert.DoesNotContain ("showInterstitialAd()", Calls (activity));
		Program.Wait (0.2f);
		Assert.Contains ("showInterstitialAd()", Calls (activity));
		Program.Tap (0, -2);
		Assert.NotNull (GameObject.Find ("GameManager"));
		// Skip(3) drops the StartSession hit and the Title screen and timing hits logged at
		// startup.
		Assert.Equal (new[] { "LogScreen GameOver", "LogTiming Stay 1 GameOver GameOver", "LogScreen Main" }, GoogleAnalyticsManager.instance.googleAnalytics.hits.Skip (3));
	}

	[Fact]
	public void LabelsScaleWithTheScreen () {
		Program.Start (1200, 2048);
		Program.Tap (0, -2);
		GUIText label = GameObject.Find ("LevelLblTitle").guiText;
		Assert.Equal (new[] { 60f, -520f, 960f }, new[] { label.fontSize, label.pixelOffset.x, label.pixelOffset.y });
		// Swapping width and height turns the screen to landscape, and one short wait later the
		// label font shrinks from 60 to 35.
		Screen.width = 2048;
		Screen.height = 1200;
		Program.Wait (0.1f);
		Assert.Equal (35, label.fontSize);
	}

	[Fact]
	public void MainCameraHeightFollowsFieldOfViewAndAspect () {
		Program.Start (600, 1024);
		Program.Tap (0, -2);
		// The height is compared to three decimal places.
		Assert.Equal (1.478f, Camera.main.transform.position.y, 3);
	}
}
