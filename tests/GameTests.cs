/*
 * Drives the pause and game-over screens through Host commands: pausing, resuming, restarting,
 * going home, replaying, the results shown and the order in which ad networks are tried.
 */
using System.Text.RegularExpressions;
using Xunit;

public class GameTests : HostTest
{
	const string Labels = " timer_label=timer hurdle_label=hurdle fault_label=fault ";
	const string LabelsHidden = " timer_label=hidden hurdle_label=hidden fault_label=hidden ";

	[Fact]
	public void PauseFreezesShowsOneAdAndResumeBringsTheRunningSoundBack ()
	{
		// At 2048 by 1536 every button position is twice the one used at the default 1024 by 768:
		// the pause tap at 1980 260 matches 990 130, and resume at 1020 696 matches 510 348.
		Run ("prefs sound 1", "screen 2048 1536", "scene game", "set Horse_Run.gameStart true", "frame");
		// Clears what was printed so far, so the checks below see only what the pause prints.
		Printed ();
		string state = Run ("tap 1980 260", "frame", "frame");
		string printed = Printed ();
		Assert.Contains ("timeScale=0 ", state);
		Assert.Contains (LabelsHidden, state);
		// Two frames while paused still show only one ad.
		Assert.Single (Regex.Matches (printed, "StartApp showed an ad"));
		Assert.Contains ("pause running", printed);
		Assert.Contains ("pause gameplay_music", printed);
		state = Run ("tap 1020 696");
		Assert.Contains ("timeScale=1 ", state);
		Assert.Contains ("play running", Printed ());
		Assert.Contains (Labels, Run ("frame"));
	}

	[Fact]
	public void ResumeLeavesTheRunningSoundPausedWhenSoundIsOff ()
	{
		// Tapping the menu icon at 40 40 turns the sound pref off before the game scene is built.
		Run ("scene menu", "tap 40 40", "scene game", "set Horse_Run.gameStart true", "tap 990 130", "tap 510 348");
		Assert.DoesNotContain ("play running", Printed ());
	}

	[Fact]
	public void RestartLoadsTheLoadingSceneAndHomeTheStartUpScene ()
	{
		Run ("prefs sound 1", "scene game", "set Horse_Run.gameStart true", "tap 990 130");
		Printed ();
		Assert.Contains ("level=LoadingScene ", Run ("tap 510 548"));
		Assert.Contains ("play button", Printed ());
		Assert.Contains ("level=StartUp_Scene ", Run ("set Horse_Run.GameOverGUI false", "scene game", "tap 990 130", "tap 510 448"));
	}

	[Fact]
	public void GameOverShowsTheResultsAndOneAdAndReplayReloads ()
	{
		// Scene loads never reset these static fields, so the values set here stay in place for
		// the frames that follow.
		Run ("prefs sound 1", "scene game", "set Horse_Run.minutes 1", "set Horse_Run.seconds 5", "set Horse_Run.isFalutValue 3", "set Horse_Run.currentCash 700");
		Assert.Contains ("timeScale=0 ", Run ("set Horse_Run.IsGameOver true", "frame", "frame"));
		string printed = Printed ();
		Assert.Contains ("GUI.Label '1:05'", printed);
		Assert.Contains ("GUI.Label '3'", printed);
		Assert.Contains ("GUI.Label '700'", printed);
		Assert.Single (Regex.Matches (printed, "StartApp showed an ad"));
		Assert.DoesNotContain ("GO_Instruction", printed);
		Run ("set IsLevelCompleteTrigger.isLevelCompleteCollide true", "frame");
		Assert.Contains ("GO_Instruction", Printed ());
		Assert.Contains ("level=LoadingScene timeScale=1 ", Run ("tap 180 720"));
		Assert.False (Horse_Run.IsGameOver);
		Assert.Contains ("play button", Printed ());
		Assert.Contains ("level=StartUp_Scene ", Run ("set Horse_Run.IsGameOver true", "tap 500 720"));
	}

	[Fact]
	public void GameOverTriesHeyzapBeforeUnityAds ()
	{
		// In the stub, showing an ad clears its ready flag. So after Heyzap is used, the reloaded
		// scene, where IsGameOver is still true, can only show Unity Ads.
		Run ("ready heyzap", "ready unityads", "scene game", "set Horse_Run.IsGameOver true", "frame");
		Assert.Contains ("Heyzap showed", Printed ());
		Run ("scene game", "frame");
		Assert.Contains ("Unity Ads showed", Printed ());
	}

	[Fact]
	public void PauseTriesUnityAdsBeforeHeyzap ()
	{
		Run ("ready heyzap", "ready unityads", "scene game", "set Horse_Run.gameStart true", "tap 990 130", "tap 510 348");
		Assert.Contains ("Unity Ads showed", Printed ());
		Run ("tap 990 130", "frame");
		Assert.Contains ("Heyzap showed", Printed ());
	}
}
