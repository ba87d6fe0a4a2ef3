/*
 * Checks a level's flow through the Gameplay_Script_Handler: loading and cutscenes, the objective
 * dialog and gameplay buttons, pausing, failing, completing, unlocking and moving between scenes.
 * Timings are checked with Expect, so each change must happen within 0.1 s of the stated time and
 * not earlier. Sounds, vibration, ads and opened URLs are counted in the console log via Count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// These gameplay buttons are expected hidden while any dialog is open and shown again
	/// afterwards.
	/// </summary>
	static readonly string[] GameButtons = { "gp_1", "gp_2", "gp_3" };

	[Theory]
	[InlineData("Level1", "CutScene_1", 14, "Go and Clear the garbage outside the hospital")]
	[InlineData("Level3", "CutScene_3", 11, "Go and Clear the garbage outside the Police Station")]
	public void CutsceneLevelShowsObjectiveAfterItsCutsceneAndOkShowsButtons(string level, string cutscene, float seconds, string text)
	{
		Load(level);
		Assert.True(On("Loading1") && On(cutscene));
		Assert.False(On("GameCanvas"));
		// The objective may only appear once the cutscene's time has run out, and at that moment
		// the cutscene is already off.
		Expect("objective_dailoug", true, seconds);
		Assert.False(On(cutscene));
		Assert.True(On("GameCanvas") && On("objective_dailoug"));
		Assert.Equal(text, ObjectiveText);
		Game.Ok_dailoug_pressed();
		Assert.False(On("objective_dailoug"));
		// The buttons appear 2 s after Ok, not at once.
		Expect("gp_1", true, 2);
		Assert.True(GameButtons.All(On));
	}

	[Theory]
	[InlineData("Level6", "Go and Clear the garbage")]
	[InlineData("Level9", null)]
	public void LevelWithoutCutsceneShowsCanvasAndObjectiveAfterLoading(string level, string text)
	{
		Load(level);
		// Without a cutscene, canvas and objective stay hidden until between 0.9 and 1.1 s after
		// loading.
		Run(0.9f);
		Assert.False(On("objective_dailoug") || On("GameCanvas"));
		Run(0.2f);
		Assert.False(On("LoadingScreen"));
		Assert.True(On("GameCanvas"));
		// Level9 has no objective, so the dialog stays off and the text is null.
		Assert.Equal(text != null, On("objective_dailoug"));
		Assert.Equal(text, ObjectiveText);
	}

	[Fact]
	public void StartEngineHidesItsButtonAndPanel()
	{
		Load("Level2");
		Game.StartEngineButton();
		Assert.False(On("start_engine_btn") || On("panal_start_btn"));
	}

	[Fact]
	public void CameraButtonSwitchesCamerasWithButtonSound()
	{
		Load("Level2");
		Game.change_camera_prespective();
		Assert.True(On("second_camera") && !On("main_camera"));
		Game.change_camera_prespective();
		Assert.True(On("main_camera") && !On("second_camera"));
		// Every switch plays the button sound, so two switches log it twice.
		Assert.Equal(2, Count("Button Sound plays"));
	}

	[Fact]
	public void PauseStopsTimeAndHoldsCoroutinesUntilResume()
	{
		Load("Level5");
		Run(1.1f);
		Game.Ok_dailoug_pressed();
		Input.Press("escape");
		Engine.Step();
		Assert.True(Paused && On("pause_dailoug"));
		Assert.False(On("GP_sound"));
		// Ok was pressed before pausing; the buttons' 2 s delay must not elapse while paused, even
		// after 3 s.
		Run(3);
		Assert.DoesNotContain(GameButtons, On);
		Game.resume_game_play();
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameButtons.All(On) && On("GP_sound"));
		Assert.False(On("pause_dailoug"));
	}

	[Fact]
	public void RestartReloadsLevelAndHomeLoadsMainMenu()
	{
		Load("Level4");
		var before = Obj("Gameplay");
		Game.restart_game_play();
		Engine.Step();
		Assert.Equal("Level4", Application.loadedLevelName);
		Assert.NotSame(before, Obj("Gameplay"));
		Game.home();
		Engine.Step();
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void FailZoneOpensFailDialogOnceAndNeverAfterCompletion()
	{
		Load("Level2");
		// Entering, leaving and entering the fail zone again must still give a single fail dialog,
		// sound, vibration and interstitial.
		Engine.Enter(Obj("Truck"), Obj("FailZone"));
		Engine.Exit(Obj("Truck"), Obj("FailZone"));
		Engine.Enter(Obj("Truck"), Obj("FailZone"));
		Assert.True(On("level_fail") && Paused);
		Assert.DoesNotContain(GameButtons, On);
		Assert.Equal(1, Count("Level Fail Sound plays"));
		Assert.Equal(1, Count("vibrate"));
		Assert.Equal(1, Count("interstitial"));
		// A completion request after a fail must not open the complete dialog; the reload below
		// checks the reverse order.
		Game.level_complete_dailoug();
		Assert.False(On("level_complete"));

		Load("Level2");
		Game.level_complete_dailoug();
		Engine.Enter(Obj("Truck"), Obj("FailZone"));
		Assert.False(On("level_fail"));
	}

	[Theory]
	[InlineData("Level1", 0, 2)]
	[InlineData("Level6", 6, 7)]
	[InlineData("Level9", 9, 10)]
	[InlineData("Level2", 4, 4)]
	[InlineData("Level10", 10, 10)]
	public void CompletingFurthestLevelUnlocksNextOnce(string level, int reached, int unlocked)
	{
		// reached 0 leaves PlayerPrefs empty; Level1 then still unlocks up to 2.
		if (reached > 0)
		{
			PlayerPrefs.SetInt("already_level_unlocked", reached);
			PlayerPrefs.SetInt("unlockLevel", reached);
		}
		Load(level);
		Game.level_complete_dailoug();
		// Calling completion twice checks that unlocking, sound, vibration and the ad happen only
		// once. Level2 with 4 reached and Level10 with 10 reached leave unlockLevel unchanged.
		Game.level_complete_dailoug();
		Assert.Equal(unlocked, PlayerPrefs.GetInt("unlockLevel"));
		Assert.True(On("level_complete") && Paused);
		Assert.DoesNotContain(GameButtons, On);
		Assert.False(On("rate_us_dialoug"));
		Assert.Equal(1, Count("Level Complete Sound plays"));
		Assert.Equal(1, Count("vibrate"));
		Assert.Equal(1, Count("interstitial"));
	}

	[Fact]
	public void FirstCompletionOfLevel3OpensRateDialogWhoseNotNowGoesOn()
	{
		PlayerPrefs.SetInt("already_level_unlocked", 3);
		Load("Level3");
		Game.level_complete_dailoug();
		Assert.True(On("rate_us_dialoug"));
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
		Game.not_now_rate();
		Engine.Step();
		Assert.Equal("Level4", Application.loadedLevelName);
		// The same saved value as before is set again, yet the dialog must not reopen, so the
		// first showing leaves a lasting mark.
		PlayerPrefs.SetInt("already_level_unlocked", 3);
		Load("Level3");
		Game.level_complete_dailoug();
		Assert.False(On("rate_us_dialoug"));
	}

	[Fact]
	public void InterstitialsTakeTurnsByAdsCountUntilAdsAreRemoved()
	{
		// Ads 4 gives the GamePlay4 interstitial first and the plain GamePlay one second, and each
		// fail adds one, ending at 6.
		PlayerPrefs.SetInt("Ads", 4);
		Load("Level2");
		Game.level_fail_dailoug();
		Load("Level2");
		Game.level_fail_dailoug();
		Assert.Equal(1, Count("interstitial GamePlay4"));
		// The newline stops this from also matching the GamePlay4 line.
		Assert.Equal(1, Count("interstitial GamePlay\n"));
		Assert.Equal(6, PlayerPrefs.GetInt("Ads"));
		// Adds set to 1 stops further interstitials, so the total stays at 2.
		PlayerPrefs.SetInt("Adds", 1);
		Load("Level2");
		Game.level_fail_dailoug();
		Assert.Equal(2, Count("interstitial"));
	}

	[Theory]
	[InlineData("Level3", "Level4")]
	[InlineData("Level12", "Main_Menu")]
	public void NextLoadsFollowingSceneOfBuild(string level, string next)
	{
		Load(level);
		// Level12 is the last level, so next leads back to Main_Menu.
		Game.next_button_pressed();
		Engine.Step();
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void RateUsInLevelOpensMarketPage()
	{
		Load("Level3");
		Game.rateUSButton();
		Assert.Equal(1, Count("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
	}
}
