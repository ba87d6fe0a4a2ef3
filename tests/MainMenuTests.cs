/*
 * Checks the main menu through Menus_Script_Handler: the loading screens, which levels open from
 * saved PlayerPrefs, panels and back navigation, and store and social buttons. Purchases are faked
 * by adding product ids to AndroidInAppPurchases.boughtInTests, which the harness clears before
 * each test. Ads, URLs and SDK calls are counted in the console log.
 */
using System.Linq;
using TorlaRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void LaunchShowsLoadingScreenAndOpensOnlyLevel1WhenNothingIsSaved()
	{
		Load("Main_Menu");
		Assert.True(On("Loading1"));
		// Loading2 turns on 0.2 s after launch and the loading screen goes off 0.7 s after that.
		Expect("Loading2", true, 0.2f);
		Expect("LoadingScreen", false, 0.7f);
		// With nothing saved, only the first level button is interactable and fully opaque.
		Assert.Equal(new[] { true, false }, Menu.level.Take(2).Select(Open));
		Assert.True(On("unlockAllButton"));
		Assert.True(On("RemoveAdsButton"));
		Assert.Equal(1, Count("logScreen Showing Main Menu"));
		Assert.Equal(0, Count("interstitial"));
	}

	[Fact]
	public void LaunchWithSavedProgressOpensEveryLevelAndHidesPaidOffers()
	{
		PlayerPrefs.SetInt("unlockLevel", 12);
		PlayerPrefs.SetInt("Adds", 1);
		Load("Main_Menu");
		Assert.True(Menu.level.All(Open));
		Assert.False(On("unlockAllButton"));
		Assert.False(On("RemoveAdsButton"));
	}

	[Fact]
	public void BackFromLevelShowsOneInterstitialTakingTurns()
	{
		Load("Level5");
		Game.home();
		// The first return from a level shows the MainMenu interstitial, leaves ChartBoastPart at
		// 0 and logs no Showing Main Menu.
		Run(0.1f);
		Assert.Equal(1, Count("interstitial MainMenu"));
		Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
		Assert.Equal(0, Count("Showing Main Menu"));
		Menu.PlayLevel(5);
		Run(0.1f);
		Game.home();
		Run(0.1f);
		// The second return takes the other turn, BackToMenu, giving two interstitials in total.
		Assert.Equal(1, Count("interstitial BackToMenu"));
		Assert.Equal(2, Count("interstitial"));
	}

	[Fact]
	public void PlayOpensLevelSelectionAndEscapeGoesBackThenAsksForExitAd()
	{
		Load("Main_Menu");
		Menu.playButton();
		Assert.True(On("level_selection"));
		Assert.False(On("main_menu_screen"));
		// The first escape only steps back from level selection; the second, from the main screen,
		// asks for the exit ad.
		Input.Press("escape");
		Engine.Step();
		Assert.True(On("main_menu_screen"));
		Assert.False(On("level_selection"));
		Assert.Equal(0, Count("exit ad"));
		Input.Press("escape");
		Engine.Step();
		Assert.Equal(1, Count("exit ad MainMenu"));
	}

	[Fact]
	public void ArrowOpensThenClosesMoreButtonsPanel()
	{
		Load("Main_Menu");
		var panel = Obj("panel").GetComponent<Animator>();
		Menu.movement_of_other_Buttons();
		Assert.Equal(Menu.arrow_down, Obj("arrows").GetComponent<Image>().sprite);
		Assert.True(On("panel") && panel.GetBool("pop_up"));
		Menu.movement_of_other_Buttons();
		Assert.Equal(Menu.arrow_up, Obj("arrows").GetComponent<Image>().sprite);
		Assert.True(panel.GetBool("pop_down") && !panel.GetBool("pop_up"));
		// After pop_down the panel must stay on for almost 1 s before turning off.
		Expect("panel", false, 1);
	}

	[Fact]
	public void LevelButtonLoadsItsScene()
	{
		Load("Main_Menu");
		Menu.PlayLevel(3);
		Engine.Step();
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.NotNull(Game);
	}

	[Fact]
	public void RateUsAndMoreAppsOpenStorePages()
	{
		Load("Main_Menu");
		Menu.rateUSButton();
		Menu.moreAppsButton();
		Assert.Equal(1, Count("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/developer?id="));
	}

	[Fact]
	public void RemoveAdsChangesNothingUnpaidAndStopsInterstitialsOnceBought()
	{
		Load("Main_Menu");
		Menu.RemoveAdsButtonPressed();
		Assert.True(On("RemoveAdsButton"));
		// Unpaid, the purchase is logged as failed and the button stays.
		Assert.Equal(1, Count("did not go through"));
		AndroidInAppPurchases.boughtInTests.Add("remove_ads");
		Menu.RemoveAdsButtonPressed();
		Assert.False(On("RemoveAdsButton"));
		// Ads must stay off afterwards through a level fail and a return home.
		Menu.PlayLevel(1);
		Run(0.1f);
		Game.level_fail_dailoug();
		Game.home();
		Run(0.1f);
		Assert.False(On("RemoveAdsButton"));
		Assert.Equal(0, Count("interstitial"));
	}

	[Fact]
	public void UnlockAllOpensEveryLevelOnceBoughtAndOnLaterLaunches()
	{
		Load("Main_Menu");
		Menu.unlockAllButtonPressed();
		Assert.False(Open(Menu.level[1]));
		AndroidInAppPurchases.boughtInTests.Add("unlock_all_levels");
		Menu.unlockAllButtonPressed();
		Assert.True(Menu.level.All(Open));
		Assert.False(On("unlockAllButton"));
		// A fresh load must still show every level open, so the unlock outlives the scene.
		Load("Main_Menu");
		Assert.True(Menu.level.All(Open));
		Assert.False(On("unlockAllButton"));
	}

	[Fact]
	public void RestoreBringsBackEachBoughtItem()
	{
		Load("Main_Menu");
		Menu.RestoreButtonClick();
		Assert.True(On("RemoveAdsButton"));
		AndroidInAppPurchases.boughtInTests.UnionWith(new[] { "remove_ads", "unlock_all_levels" });
		Menu.RestoreButtonClick();
		Assert.False(On("RemoveAdsButton"));
		Assert.True(Menu.level.All(Open));
	}

	[Fact]
	public void InviteFriendsSendsAppInvite()
	{
		Load("Main_Menu");
		Menu.inviteFreinds();
		Assert.Equal(1, Count("app invite Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT));
	}

	[Fact]
	public void QuittingAndPausingReachTheAdSdk()
	{
		Load("Main_Menu");
		// Both are sent as Unity messages to the Menus object and must each reach the ad SDK once.
		Obj("Menus").SendMessage("OnApplicationPause", true);
		Obj("Menus").SendMessage("OnApplicationQuit");
		Assert.Equal(1, Count("onApplicationPause True"));
		Assert.Equal(1, Count("onApplicationQuit"));
	}
}
