// The dialogs, the pause menu, the game timer and the gun selection screen, driven by clicks and calls
// in the example's scenes.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>
/// Each test starts by opening a level with Open, then drives it through Do commands and checks
/// objects found by name. Several steps set static flags by hand, such as
/// TimeController.isGamePaused and PlayerHealthScript.isGameOver, so a test does not depend on what
/// an earlier test left behind.
/// </summary>
public class DialogTests {

	/// <summary>The command replaces the scene with the level given.</summary>
	static void AssertLoads (int level, string command) {
		// The camera is looked up before the command runs. Afterwards the old reference must read
		// as false, which shows the previous scene was torn down and not just left in place next
		// to the new level.
		GameObject camera = Find ("Main Camera");
		Do (command);
		Assert.Equal (level, Application.loadedLevel);
		Assert.False (camera);
	}

	/// <summary>
	/// Each name is passed as the assertion message, so a failure says which object was wrong.
	/// activeInHierarchy is false when the object or any of its parents is inactive.
	/// </summary>
	static void AssertShown (bool shown, params string[] names) {
		foreach (string name in names) {
			Assert.True (Find (name).activeInHierarchy == shown, name);
		}
	}

	[Fact]
	public void EndDialogsPauseTheGameHideTheControlsAndShowAnAd () {
		// Each dialog is shown in a freshly opened level 3 after "click play". isGamePaused is
		// cleared first, so the later assert proves that the dialog call itself set it.
		foreach ((string call, string dialog) in new[] { ("Dia_Success", "success"), ("Dia_Failed", "failed"), ("Dia_GameOver", "gameover"), ("Dia_TimesUp", "timesup") }) {
			Open (3);
			Do ("click play");
			TimeController.isGamePaused = false;
			// The ad can only be seen as the "interstitial shown" line on the console, so output
			// is captured around the call. The original writer is restored before any assert, so a
			// failure cannot leave the console redirected.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter ();
			Console.SetOut (output);
			Do ("call " + call);
			Console.SetOut (console);
			AssertShown (true, dialog, "allBG");
			AssertShown (false, "joystick", "BtnPunch", "player", "pause");
			Assert.True (TimeController.isGamePaused);
			Assert.Contains ("interstitial shown", output.ToString ());
		}

		// The success dialog in level 5 is expected to leave myCash at 100 and LevelOpen at 4.
		// With LevelOpen raised to 7 by hand, a second success keeps 7 rather than lowering it.
		Open (5);
		Do ("call Dia_Success");
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelOpen"));
		PlayerPrefs.SetInt ("LevelOpen", 7);
		Do ("call Dia_Success");
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelOpen"));
	}

	[Fact]
	public void PauseDialogFreezesTimeUntilResumed () {
		Open (3);
		Do ("call Dia_Paused true");
		AssertShown (true, "paused");
		AssertShown (false, "player");
		Assert.Equal (0, Time.timeScale);
		Do ("click Button_resume");
		AssertShown (false, "paused");
		AssertShown (true, "player");
		Assert.Equal (1, Time.timeScale);
		// Resuming must also clear bar.gamepaused and re-enable TimeController, not just hide the
		// dialog and restore timeScale.
		Assert.False (bar.gamepaused);
		Assert.True (Find ("Main Camera").GetComponent<TimeController> ().enabled);

		// Btn_Resume, called directly, must close the pause dialog the same way the button does.
		Do ("call Dia_Paused true");
		Do ("call Btn_Resume");
		AssertShown (false, "paused");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RefillButtonClosesTheRefillDialog () {
		Open (3);
		Do ("call Dia_refill true");
		AssertShown (true, "refill");
		Assert.Equal (0, Time.timeScale);
		Do ("click Button_refill");
		AssertShown (false, "refill");
		Assert.Equal (1, Time.timeScale);
		Assert.False (bar.gamepaused);
		// After the refill button, the static refillChecker stays true.
		Assert.True (GameDialogs.refillChecker);
	}

	[Fact]
	public void DialogButtonsLoadTheirLevelsAndExitQuitsThreeSecondsLater () {
		Open (3);
		Do ("call Dia_Failed");
		AssertLoads (3, "click Button_restart");
		Open (3);
		Do ("call Dia_Failed");
		AssertLoads (0, "click Button_main");
		Open (3);
		Do ("call Dia_Success");
		AssertLoads (4, "click Button_next");
		Open (3);
		Do ("call Dia_Success");
		AssertLoads (0, "click home");
		Open (3);
		AssertLoads (0, "call Btn_Main");
		Open (3);
		AssertLoads (2, "call Btn_Next");
		Open (3);
		// Btn_Restart shows the loading object first. The level only changes after the wait of
		// 0.02 s, which is just over one 1/60 s frame.
		Find ("Main Camera").GetComponent<GameDialogs> ().Btn_Restart ();
		AssertShown (true, "loading");
		AssertLoads (3, "wait 0.02");

		Open (3);
		Do ("call Dia_GameOver");
		// Exit sets the quit request only after about three seconds: it is still unset at 2.9 s
		// and set by 3.1 s.
		Do ("click Button_Exit");
		Do ("wait 2.9");
		Assert.False (Engine.QuitRequested);
		Do ("wait 0.2");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void PlayStartsTheMission () {
		Open (3);
		AssertShown (false, "joystick", "BtnPunch", "gameUI");
		Do ("click play");
		AssertShown (false, "mission");
		AssertShown (true, "joystick", "BtnPunch", "player", "gameUI");
		Assert.True (Find ("Main Camera").GetComponent<TimeController> ().enabled);
	}

	[Fact]
	public void LeavingTheCarSwapsItsControlsForThePlayers () {
		Open (3);
		GameObject car = Find ("car");
		Do ("call btn_character");
		Assert.True (Find ("hitbox").GetComponent<BoxCollider> ().enabled);
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (car.GetComponent<RadarSystem> ().enabled);
		Assert.False (Find ("gas").GetComponent<Image> ().enabled);
		Assert.Equal (Find ("characterPos").transform.position, Find ("player").transform.position);
		AssertShown (false, "character", "carUI");
		AssertShown (true, "player", "BtnPunch", "joystick");

		// isCar is set by hand before DisableVehControls. With true it shows the car's controls
		// and turns the radar and handbrake on. With false it swaps back to the player's controls.
		GameDialogs.isCar = true;
		Do ("call DisableVehControls true");
		AssertShown (true, "character");
		Assert.True (car.GetComponent<RadarSystem> ().enabled);
		Assert.True (Find ("handbreak").GetComponent<Image> ().enabled);
		Do ("call DisableVehControls false");
		AssertShown (false, "character");
		Assert.False (Find ("handbreak").GetComponent<Image> ().enabled);
		AssertShown (true, "player", "joystick");
	}

	[Fact]
	public void PauseMenuPausesResumesAndLoadsLevels () {
		Open (3);
		Do ("click pause");
		AssertShown (true, "menu", "menu_resume", "menu_restart", "menu_main");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Do ("click menu_resume");
		AssertShown (false, "menu", "menu_resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		// A second click on pause closes the menu again and restores timeScale and volume to 1.
		Do ("click pause");
		Do ("click pause");
		AssertShown (false, "menu", "menu_resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);

		Do ("click pause");
		// Restarting from the paused menu must leave timeScale at 1, so the new level does not
		// start frozen.
		AssertLoads (3, "click menu_restart");
		Assert.Equal (1, Time.timeScale);
		Do ("click pause");
		AssertLoads (0, "click menu_main");
		Open (3);
		AssertLoads (2, "click levels");

		Open (3);
		// While isGameOver is set, pause opens no menu and leaves time running. The flag is
		// cleared right after the click so later steps see a live game.
		PlayerHealthScript.isGameOver = true;
		Do ("click pause");
		PlayerHealthScript.isGameOver = false;
		AssertShown (false, "menu");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TimesUpDialogComesTwelveSecondsAfterTheStart () {
		// The level 4 timer runs out between 11 s and 12.1 s after opening.
		Open (4);
		Do ("wait 11");
		AssertShown (false, "timesup");
		Do ("wait 1.1");
		AssertShown (true, "timesup");
	}

	[Fact]
	public void GunSelectionBrowsesBuysWithScoreAndLeaves () {
		Open (1);
		Do ("click left");
		AssertShown (true, "gun0");
		Do ("click right");
		Do ("click right");
		AssertShown (false, "gun0");
		AssertShown (true, "gun1");

		// A Score of 2500 does not buy gun 1 but 2501 does. Each time the score is set, the scene
		// is reloaded before "click right" and buyButton.
		Do ("prefs Score 2500");
		Do ("load 1");
		Do ("click right");
		Do ("click buyButton");
		Assert.Equal (0, PlayerPrefs.GetInt ("Gun1"));
		Do ("prefs Score 2501");
		Do ("load 1");
		Do ("click right");
		Do ("click buyButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun1"));
		AssertLoads (2, "click Select");
		Open (1);
		AssertLoads (0, "click backButton");

		Open (1);
		// On Android, escape goes through the Java bridge, whose calls are recorded by name in
		// order. "instance" and CreateExitDialog come at once, and ShowExitDialog follows after
		// about a frame.
		Engine.SetPlatform (RuntimePlatform.Android);
		Do ("load 1");
		Do ("key escape");
		Assert.Equal (new[] { "instance", "CreateExitDialog" }, AndroidJavaObject.calls);
		Do ("wait 0.02");
		Assert.Equal ("ShowExitDialog", AndroidJavaObject.calls [2]);
	}
}
