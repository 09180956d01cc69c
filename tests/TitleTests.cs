/*
 * Checks that tapping play on the title screen loads the Main scene, shows the help prefab and
 * logs the screen change.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class TitleTests {

	[Fact]
	public void PlayButtonLoadsMainBehindTheHelpScreen () {
		Program.Start (600, 1024);
		Program.Tap (0, -2);
		Assert.NotNull (GameObject.Find ("GameManager"));
		Assert.NotNull (GameObject.Find ("how_to(Clone)"));
		Assert.Null (GameObject.Find ("TitleManager"));
		// A time scale of 0 means the game stays paused while the help screen is up.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { "StartSession", "LogScreen Title", "LogTiming Stay 0 Title Title", "LogScreen Main" }, GoogleAnalyticsManager.instance.googleAnalytics.hits);
	}
}
