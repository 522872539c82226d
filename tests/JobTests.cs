/*
 * Each test sends command lines through Host.Run and checks what the race screen drew, the freeze
 * state, PlayerPrefs, the scene and the ad counters. The constructor runs before each test, so
 * prefs and ad counts start at zero and Level1 is loaded afresh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each job of the race screen and the brake zones, driven through the example's host as a player
// would. One class, so the tests share the engine's statics one at a time.
public class JobTests {
	public JobTests () {
		PlayerPrefs.keys.Clear();
		AdsManager.banners = AdsManager.admobInterstitials = AdsManager.unityInterstitials = 0;
		Host.Start();
	}

	static bool Shows (string asset) {
		// An asset counts as shown only when its name sits between a space and " (".
		return GUI.drawn.Any(d => d.Contains(" " + asset + " ("));
	}

	/// <summary>
	/// The three values the tests read as "frozen" or "running": timeScale, audio pause and the
	/// controller changer buttons.
	/// </summary>
	static (float, bool, bool) Frozen () {
		return (Time.timeScale, AudioListener.pause, RCCCarControllerV2.showMobileControllerChangerButtons);
	}

	[Fact]
	public void RaceScreenDrawsTheDrivingButtonsAndShowsTheBanner () {
		Host.Run("wait 0.1");
		Assert.All(new[] { "accel-off", "reverse-off", "horn", "hdn", "time", "pause-off" }, asset => Assert.True(Shows(asset), asset));
		Assert.False(Shows("left-off"));
		Assert.True(RCCCarControllerV2.showMobileControllerChangerButtons);
		Assert.Equal(1, AdsManager.banners);
		// A string Steering pref brings in the left and right buttons after the next frames.
		Host.Run("pref Steering button");
		Host.Run("wait 0.1");
		Assert.True(Shows("left-off") && Shows("Right-off"));
	}

	[Fact]
	public void CountdownFailsTheLevelWhenItRunsOut () {
		Host.Run("wait 1");
		// After one second the clock reads 02:38; 1 + 157.5 = 158.5 s isn't enough to fail, while
		// 159.5 s is.
		Assert.Contains(GUI.drawn, d => d.StartsWith("Box Time  02:38 "));
		Host.Run("wait 157.5");
		Assert.False(Shows("failed-frame"));
		Host.Run("wait 1");
		Assert.True(Shows("failed-frame"));
	}

	[Fact]
	public void CrashShowsTheFailedDialogTwoSecondsLater () {
		Host.Run("hit trafic");
		// No dialog at 1.9 s but one by 3.1 s, which brackets the two-second delay.
		Host.Run("wait 1.9");
		Assert.False(Shows("failed-frame"));
		Host.Run("wait 1.2");
		Assert.True(Shows("failed-frame"));
		Assert.Equal((0f, true, false), Frozen());
		Assert.Equal(1, AdsManager.admobInterstitials);
		// Tapping at half width and 0.43 height restarts the level and unfreezes it; 0.57 height
		// leads to the main menu.
		Host.Run("tap 0.5 0.43");
		Host.Run("wait 0.1");
		Assert.False(Shows("failed-frame"));
		Assert.Equal((1f, false, true), Frozen());
		Host.Run("hit crashed");
		Host.Run("wait 2.1");
		Host.Run("tap 0.5 0.57");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FallenLogFailsTheLevelButNotTheRestartedOne () {
		// A log touching a "wood" object is harmless; only a "crashed" one fails the run.
		Host.Run("log wood");
		Host.Run("wait 3");
		Assert.False(Shows("failed-frame"));
		Host.Run("log crashed");
		Host.Run("wait 2.1");
		Assert.True(Shows("failed-frame"));
		Host.Run("tap 0.5 0.43");
		// The restarted level resets the static crash flag in Awake, so no failure follows.
		Host.Run("wait 3");
		Assert.False(Shows("failed-frame"));
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndAddsTheLogsOnce () {
		Host.Run("pref level 1");
		Host.Run("pref TOTALCOINS 5");
		Host.Run("load");
		Host.Run("enter levelcomplete");
		Host.Run("wait 0.9");
		Assert.False(Shows("level-cmplted-frame"));
		Host.Run("wait 5");
		Assert.True(Shows("level-cmplted-frame"));
		Assert.Equal((0f, true, false), Frozen());
		// Level 1 unlocks level 2, and 5 coins plus one fallen log makes 6.
		Assert.Equal((2, 6, 1), (PlayerPrefs.GetInt("LockedLevel2"), PlayerPrefs.GetInt("TOTALCOINS"), AdsManager.admobInterstitials));
		Host.Run("tap 0.5 0.7");
		Assert.Equal("Level2", Application.loadedLevelName);
		Host.Run("enter levelcomplete");
		Host.Run("wait 1.1");
		Host.Run("tap 0.5 0.7");
		// Level2 is the last scene, so the next-level button leaves it loaded.
		Assert.Equal("Level2", Application.loadedLevelName);
		Host.Run("tap 0.5 0.57");
		Host.Run("wait 0.1");
		Assert.False(Shows("level-cmplted-frame"));
		Host.Run("enter levelcomplete");
		Host.Run("wait 1.1");
		Host.Run("tap 0.5 0.43");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CompletionWinsOverACrashStillPending () {
		Host.Run("hit trafic");
		// The completion arrives while the crash's two-second delay is still running.
		Host.Run("enter levelcomplete");
		Host.Run("wait 5");
		Assert.True(Shows("level-cmplted-frame"));
		Assert.False(Shows("failed-frame"));
	}

	[Fact]
	public void PauseFreezesTheGameUntilResume () {
		Host.Run("wait 1");
		Host.Run("tap 0.72 0.06");
		Assert.True(Shows("pause-menu-frame"));
		Assert.Equal((0f, true, false), Frozen());
		Host.Run("tap 0.5 0.43");
		Assert.Equal((1f, false, true), Frozen());
		Host.Run("tap 0.72 0.06");
		// Opening pause a second time shows one Unity interstitial.
		Assert.Equal(1, AdsManager.unityInterstitials);
		Host.Run("tap 0.5 0.57");
		Host.Run("wait 0.1");
		Assert.False(Shows("pause-menu-frame"));
		Host.Run("tap 0.72 0.06");
		Host.Run("tap 0.5 0.7");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BrakeZonesDrawOneRedCubePerZone () {
		Host.Run("zone 1 2 3 4 5 6");
		Host.Run("zone 0 0 -10 2 1.5 8");
		// Each zone gives one cube at its position with its size, in red at alpha 0.25.
		Assert.Equal("cube translate (1, 2, 3) RGBA(1, 0, 0, 0.25) size (4, 5, 6)\ncube translate (0, 0, -10) RGBA(1, 0, 0, 0.25) size (2, 1.5, 8)", Host.Run("gizmos"));
	}

	[Fact]
	public void WrongCommandsPrintTheUsage () {
		// Covers an empty line, an unknown word, a missing argument, a non-number and too few
		// numbers.
		Assert.All(new[] { "", "fly", "wait", "tap x 0.5", "zone 1 2 3" }, line => Assert.StartsWith("usage:", Host.Run(line)));
	}
}
