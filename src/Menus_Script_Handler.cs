/*
 * Runs the main menu and level selection screen. On start it unlocks level buttons from saved
 * progress, plays a staged loading screen and decides whether to request an interstitial from
 * flags kept in PlayerPrefs. Button handlers switch between the menu and level selection, slide an
 * extra panel, open store pages and start purchases. Purchase results return through
 * PurchaseSuccessful, which hides the bought button and removes ads or unlocks every level.
 * inLevelSelection is shared between the screen switches and Update, and decides what Escape does.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using TorlaRa;

public class Menus_Script_Handler : MonoBehaviour, IinAppPurchaseEvents
{
	//----------------------------------------For Button--------------------------------------------------
	public GameObject PlayButton;
	public GameObject arrows;
	public GameObject panel;
	public GameObject inAppSheet;
	public GameObject RemoveAdsButton;
	public GameObject loadingScreenObject;
	public GameObject main_menu_screen;
	public GameObject level_selection;
	public GameObject unlockAllButton;
	public GameObject app_invite;
	public GameObject restore;
	public Sprite arrow_down;
	public Sprite arrow_up;
	/// <summary>
	/// Counts presses of the arrow toggle. The first press pops the panel up; the second pops it
	/// down and resets to 0, so between calls it only holds 0 or 1.
	/// </summary>
	public int movement_up_down = 0;

	//----------------------------For UnLock-----------------------------------------
	public GameObject[] level;
	/// <summary>
	/// Holds how many levels are playable. levelCheck reads it with a default of 1, so the first
	/// level opens on a fresh install.
	/// </summary>
	int playerPrefUnlockValue;

	Color aplhaValue;
	Image img;

	//----------------------------IN App And AdSdk-------------------------------------
	public bool inLevelSelection = false;
	/// <summary>
	/// Its SKUs are used by position: index 0 is remove ads and index 1 is unlock all levels.
	/// </summary>
	public AndroidInAppPurchases aiap;
	// Start this instance
	void Start()
	{
		// Runs first so the level buttons match saved progress before the menu shows.
		level_selection_initaliztion ();
		Time.timeScale = 1;
		Application.targetFrameRate = 100;

		StartCoroutine (loadScreenDisplay ());
		if (PlayerPrefs.GetInt ("ChartBoastPart") != 1) {
			SelteMex.MelrovikAds.logScreen ("Showing Main Menu");
		}

		if (SelteMex.MelrovikAds.areAllAdsRemoved()) {
			RemoveAdsButton.SetActive(false) ;
		}

		// An interstitial is requested only when "Adds" isn't 1 and "ChartBoastPart" is 1. The
		// flag is then cleared, so the request happens once per return to the menu.
		if (PlayerPrefs.GetInt ("Adds", 0) != 1) {
			if (PlayerPrefs.GetInt ("ChartBoastPart") == 1) {
				SelteMex.MelrovikAds.logScreen ("User came back to Main Menu");
				// Alternates placements: with 0 it requests "MainMenu" and stores 1, and the next
				// return requests "BackToMenu" and stores 0.
				if (PlayerPrefs.GetInt ("MM_Ad_Call") == 0) {
					SelteMex.MelrovikAds.getInterestitial ("MainMenu");
					Debug.Log ("MM AD HZ");
					PlayerPrefs.SetInt ("MM_Ad_Call", 1);
				} else {
					SelteMex.MelrovikAds.getInterestitial ("BackToMenu");
					Debug.Log ("MM AD Unity");
					PlayerPrefs.SetInt ("MM_Ad_Call", 0);
				}
				PlayerPrefs.SetInt ("ChartBoastPart", 0);
			}
		}
		
	}
	private IEnumerator loadScreenDisplay() {
		loadingScreenObject.SetActive (true) ;
		// Shows each child in turn, 0.2 s apart. With 5 children the loading screen stays about 1
		// second before it is hidden.
		for (int i=0;i<loadingScreenObject.transform.childCount;i++) {
			loadingScreenObject.transform.GetChild (i).gameObject.SetActive( true);
			yield return new WaitForSeconds (0.2f);
		}
		loadingScreenObject.SetActive (false);
	}
	// Update this instance
	void Update ()
	{
		// Escape asks for the exit ad on the main menu, but in level selection it goes back to the
		// main menu.
		if (!inLevelSelection) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				SelteMex.MelrovikAds.getExitAd("MainMenu");
			}
		} else {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				backButton() ;
			}
		}
	}
	//--------------------------------------- Button Function----------------------------------------------

	//movement of the buttons---//
	public void movement_of_other_Buttons ()
	{
		movement_up_down++;

		if (movement_up_down == 1) {
			arrows.GetComponent<Image> ().sprite = arrow_down;
			panel.SetActive (true);
			panel.GetComponent<Animator> ().SetBool ("pop_up", true);
		}
		if (movement_up_down == 2) {
			arrows.GetComponent<Image> ().sprite = arrow_up;
			panel.SetActive (true);
			panel.GetComponent<Animator> ().SetBool ("pop_down", true);
			panel.GetComponent<Animator> ().SetBool ("pop_up", false);
			// Keeps the panel active for one second so the pop-down animation can play before
			// turn_off hides it.
			StartCoroutine (turn_off ());
			movement_up_down = 0;
		}
	}
	IEnumerator turn_off()
	{
		yield return new WaitForSeconds (1f);
		panel.SetActive (false);
	}

	public void rateUSButton()
	{
		SelteMex.MelrovikAds.logScreen ("Rate us Cliked");
		Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}

	public void moreAppsButton()
	{
		SelteMex.MelrovikAds.logScreen ("More apps Clicked");

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	public void PurchaseSuccessful(string Id){
		// The two checks run separately, and an id that matches neither SKU does nothing.
		if(Id.Equals(aiap.SKUs[0])) {
			SelteMex.MelrovikAds.logScreen("In App For Remove Ads was Purchased Successfully" );
			RemoveAdsButton.SetActive(false);
			SelteMex.MelrovikAds.removeAllAds() ;
		}
		if(Id.Equals(aiap.SKUs[1])) {
			SelteMex.MelrovikAds.logScreen("In App For Unlock All Levels was Purchased Successfully" );
			// Saving level.Length makes levelCheck unlock every level on later loads too. With 20
			// buttons, this loop makes all 20 opaque and clickable.
			PlayerPrefs.SetInt("unlockLevel",level.Length);
			unlockAllButton.SetActive(false);
			for (int i=0; i<PlayerPrefs.GetInt("unlockLevel"); i++) {
				level[i].GetComponent<Image>().color = new Color(level[i].GetComponent<Image>().color.r,level[i].GetComponent<Image>().color.g,level[i].GetComponent<Image>().color.b, 1f);
				level[i].GetComponent<Button>().interactable = true ;
			}
		} 
	}
	public void RemoveAdsButtonPressed() 
	{
		SelteMex.MelrovikAds.logScreen ("User pressed Remove ads button") ;
		handlerIAPItem (aiap.SKUs[0]) ;
	}
	public void handlerIAPItem(string id){
		// This will purchase it and do the callback
		AndroidInAppPurchases.PurchaseItem(id, this);
	}

	public void playButton()
	{
		main_menu_screen.SetActive (false);
		level_selection.SetActive (true);
		inLevelSelection = true;
	}

	public void RestoreButtonClick() 
	{
		AndroidInAppPurchases.RestorePurchases(this);
	}

	public void inviteFreinds()
	{
		SelteMex.MelrovikAds.sendAppInvite ("Invitation to Play : "+AdNetworkID_Android.EMAIL_SUBJECT, "Hello I am playing this amazing new game. Come and join me") ;
	}

	void OnApplicationQuit() 
	{
		SelteMex.MelrovikAds.onApplicationQuit () ;
	}

	void OnApplicationPause(bool isPaused) 
	{
		SelteMex.MelrovikAds.onApplicationPause (isPaused) ;
	}

	void onApplicationResume(bool isPaused)
	{
		if (isPaused) {
			SelteMex.MelrovikAds.onApplicationResume ();
		}
	}
	public void level_selection_initaliztion ()
	{
		Time.timeScale = 1;

		// Hides the unlock-all button once the saved count covers every level.
		if(PlayerPrefs.GetInt("unlockLevel")>=level.Length) {
			unlockAllButton.SetActive(false) ;
		}
		SelteMex.MelrovikAds.logScreen ("Showing : " + Application.loadedLevelName);
		levelCheck ();
	}

	public void levelCheck ()
	{
		playerPrefUnlockValue = PlayerPrefs.GetInt ("unlockLevel", 1);
		for (int i=0; i<playerPrefUnlockValue; i++) {

			// Only alpha is raised to 1, so each button keeps its colour and becomes opaque.
			// Buttons past the count keep the look and state set in the scene.
			level [i].GetComponent<Image> ().color = new Color (level [i].GetComponent<Image> ().color.r,
				level [i].GetComponent<Image> ().color.g,
                level [i].GetComponent<Image> ().color.b, 1f);

			level [i].GetComponent<Button> ().interactable = true;
			
		}
	}
	public void PlayLevel(int levelNum)
	{
		// Scene names are built from the number, so PlayLevel(3) loads "Level3".
		Application.LoadLevel ("Level"+levelNum);
	}

	public void backButton()
	{
		main_menu_screen.SetActive (true);
		level_selection.SetActive (false);
		// Cleared so Escape asks for the exit ad again.
		inLevelSelection = false;
		SelteMex.MelrovikAds.logScreen ("Showing Main Menu");
	}

	public void unlockAllButtonPressed()
	{
		SelteMex.MelrovikAds.logScreen ("User pressed unlock all levels button") ;
		handlerIAPItem (aiap.SKUs[1]) ;
	}

}
