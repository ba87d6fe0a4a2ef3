using UnityEngine;
using System.Collections;
using SelteMex;
using UnityEngine.UI;
using DG.Tweening;

public class Gameplay_Script_Handler : MonoBehaviour
{
    public GameObject objective_dailoug;

    public GameObject gp_1;

    public GameObject gp_2;

    public GameObject gp_3;

    public GameObject main_camera;

    public GameObject second_camera;

    public GameObject loadingScreenObject;

    public bool level_complete_or_fail_event;

    public bool displayAdsOnce;

    public GameObject pause_dailoug;

    public GameObject level_fail;

    public GameObject level_complete;

    public GameObject GP_sound;

    public bool level_complete_test;

    public bool level_fail_test;

    public AudioListener[] audio;

    public GameObject rate_us_dialoug;

    public GameObject start_engine_btn;

    public GameObject panal_start_btn;

    public GameObject GameCanvas;

    public GameObject CutScene_1;

    public GameObject CutScene_2;

    public GameObject CutScene_3;

    public GameObject CutScene_4;

    void Awake()
    {
        GameCanvas.SetActive(false);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        MelrovikAds.logScreen("User started playing : " + Application.loadedLevelName);
        MelrovikAds.destroyBanners();
        MelrovikAds.destroyBanners();
        StartCoroutine(loadScreenDisplay());
    }
    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive (true);

        for (int a = 0; a < (loadingScreenObject.transform.childCount); a++) {
			
			loadingScreenObject.transform.GetChild(a).gameObject.SetActive(true);
			
			yield return new WaitForSeconds(.2f);
			
		}
		loadingScreenObject.SetActive (false);
		
		if(Application.loadedLevel > 4)
		{
		GameCanvas.SetActive (true);
		}
		if(Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8")
		{
		display_objective_dailoug ();
		}
    }
    void Start()
    {
        if(Application.loadedLevelName == "Level1")
        {
            StartCoroutine("delay1");
        }
        else if(Application.loadedLevelName == "Level2")
        {
            StartCoroutine("delay2");
        }
        else if (Application.loadedLevelName == "Level3")
        {
            StartCoroutine("delay3");
        }
        else if(Application.loadedLevelName == "Level4")
        {
            StartCoroutine("delay4");
        }
    }
    IEnumerator delay1()
    {
        CutScene_1.SetActive(true);
        yield return new WaitForSeconds(14);
        CutScene_1.SetActive(false);
        GameCanvas.SetActive(true);
        display_objective_dailoug();
    }
    IEnumerator delay2()
    {
        CutScene_2.SetActive(true);
        yield return new WaitForSeconds(14);
        CutScene_2.SetActive(false);
        GameCanvas.SetActive(true);
        display_objective_dailoug();
    }
    IEnumerator delay3()
    {
        CutScene_3.SetActive(true);
        yield return new WaitForSeconds(11);
        CutScene_3.SetActive(false);
        GameCanvas.SetActive(true);
        display_objective_dailoug();
    }
    IEnumerator delay4()
    {
        CutScene_4.SetActive(true);
        yield return new WaitForSeconds(11);
        CutScene_4.SetActive(false);
        GameCanvas.SetActive(true); 
        display_objective_dailoug();
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause_game_play();
        }
        if (level_complete_test) {
            level_complete_test = false;
            level_complete_dailoug ();
		} 
		if (level_fail_test) {
            level_fail_test = false;
            level_fail_dailoug ();
		}
    }
    public void StartEngineButton()
    {
        start_engine_btn.SetActive(false);
        panal_start_btn.SetActive(false);
    }

    public void rateUSButton()
    {
        MelrovikAds.logScreen("Rate us Cliked in GamePlay");
        #if UNITY_ANDROID
    		Application.OpenURL ("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
    	#endif
    }


    public void hide_all_game_play_buttons()
    {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
    }

    public void show_all_game_play_buttons()
    {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
    }

    void display_objective_dailoug()
    {
        objective_dailoug.SetActive(true);
        objective_text();
        
    }

    void objective_text()
    {
        if (Application.loadedLevelName == "Level1")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Go and Clear the garbage outside the hospital";
        }
        else if (Application.loadedLevelName == "Level2")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Go and Drop the garbage at dumping site";
        }
        else if (Application.loadedLevelName == "Level3")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Go and Clear the garbage outside the Police Station";
        }
        else if (Application.loadedLevelName == "Level4")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "there is garabge at offroad Go and Clean it";
        }
        else if (Application.loadedLevelName == "Level5")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Go and Drop this garbage at dumping site";
        }
        else if (Application.loadedLevelName == "Level6")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Go and Clear the garbage";
        }
        else if (Application.loadedLevelName == "Level7")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Go and Drop this garbage at dumping site";
        }
        else if (Application.loadedLevelName == "Level8")
        {
            objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Go and Drop this garbage at dumping site";
        }
    }

    public void Ok_dailoug_pressed()
    {
        objective_dailoug.SetActive(false);
        StartCoroutine(show_game_play_buttons_after(2f));
    }

    IEnumerator show_game_play_buttons_after(float delay_time)
    {
        yield return new WaitForSeconds(delay_time);
        show_all_game_play_buttons();
    }

    public void change_camera_prespective()
    {
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();

        if (main_camera.activeSelf)
        {
            main_camera.SetActive(false);
            second_camera.SetActive(true);
        }
        else if (second_camera.activeSelf)
        {
            main_camera.SetActive(true);
            second_camera.SetActive(false);
        }


    }

    public void pause_game_play()
    {
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
        GP_sound.SetActive(false);
        hide_all_game_play_buttons();
        Time.timeScale = 0.0000001f;
        pause_dailoug.SetActive(true);
    }

    public void resume_game_play()
    {
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
        GP_sound.SetActive(true);
        show_all_game_play_buttons();
        Time.timeScale = 1;
        pause_dailoug.SetActive(false);
    }

    public void restart_game_play()
    {
        MelrovikAds.logScreen("User restarted = " + Application.loadedLevelName);
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void home()
    {
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        Application.LoadLevel("Main_Menu");
    }

    public void not_now_rate()
    {
        MelrovikAds.logScreen("User Choose not to Rate");
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
        next_button_pressed();
    }

    public void level_fail_dailoug()
    {
		if (!level_complete_or_fail_event) {
		level_complete_or_fail_event = true;
		MelrovikAds.logScreen("User Failed = " + Application.loadedLevelName);
		GP_sound.SetActive(false);
		GameObject.Find("Level Fail Sound").GetComponent<AudioSource>().Play();
		hide_all_game_play_buttons();
		Handheld.Vibrate();
		Time.timeScale = 0.0000001f;
		level_fail.SetActive(true);
		showAds();

		}
    }

    public void level_complete_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            MelrovikAds.logScreen("User Completed = " + Application.loadedLevelName);
            if (Application.loadedLevelName == "Level1" && PlayerPrefs.GetInt("already_level_unlocked", 1) == 1)
            {
                PlayerPrefs.SetInt("unlockLevel", 2);
                PlayerPrefs.SetInt("already_level_unlocked", 2);
            }
            else if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt("already_level_unlocked") == 2)
            {
                PlayerPrefs.SetInt("unlockLevel", 3);
                PlayerPrefs.SetInt("already_level_unlocked", 3);
            }
            else if (Application.loadedLevelName == "Level3" && PlayerPrefs.GetInt("already_level_unlocked") == 3)
            {
                if (Application.loadedLevelName == "Level3" && PlayerPrefs.GetInt("rate_dialoug") == 0)
                {
                    PlayerPrefs.SetInt("rate_dialoug", 1);
                    rate_us_dialoug.SetActive(true);
                }

                PlayerPrefs.SetInt("unlockLevel", 4);
                PlayerPrefs.SetInt("already_level_unlocked", 4);
            }
            else if (Application.loadedLevelName == "Level4" && PlayerPrefs.GetInt("already_level_unlocked") == 4)
            {
                PlayerPrefs.SetInt("unlockLevel", 5);
                PlayerPrefs.SetInt("already_level_unlocked", 5);
            }
            else if (Application.loadedLevelName == "Level5" && PlayerPrefs.GetInt("already_level_unlocked") == 5)
            {
                PlayerPrefs.SetInt("unlockLevel", 6);
                PlayerPrefs.SetInt("already_level_unlocked", 6);
            }
            else if (Application.loadedLevelName == "Level6" && PlayerPrefs.GetInt("already_level_unlocked") == 6)
            {
                PlayerPrefs.SetInt("unlockLevel", 7);
                PlayerPrefs.SetInt("already_level_unlocked", 7);
            }
            else if (Application.loadedLevelName == "Level7" && PlayerPrefs.GetInt("already_level_unlocked") == 7)
            {
                PlayerPrefs.SetInt("unlockLevel", 8);
                PlayerPrefs.SetInt("already_level_unlocked", 8);
            }
            else if (Application.loadedLevelName == "Level8" && PlayerPrefs.GetInt("already_level_unlocked") == 8)
            {
                PlayerPrefs.SetInt("unlockLevel", 9);
                PlayerPrefs.SetInt("already_level_unlocked", 9);
            }
            else if (Application.loadedLevelName == "Level9" && PlayerPrefs.GetInt("already_level_unlocked") == 9)
            {
                PlayerPrefs.SetInt("unlockLevel", 10);
                PlayerPrefs.SetInt("already_level_unlocked", 10);
            }

            GP_sound.SetActive(false);
            Handheld.Vibrate();
            GameObject.Find("Level Complete Sound").GetComponent<AudioSource>().Play();
            hide_all_game_play_buttons();
            Time.timeScale = 0.0000001f;
            level_complete.SetActive(true);
            showAds();

        }
    }

    public void next_button_pressed()
    {
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();

        if (Application.loadedLevelName == "Level12")
        {
            Application.LoadLevel(0);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    void showAds()
    {
        if (!displayAdsOnce)
        {
            displayAdsOnce = true;
            if (PlayerPrefs.GetInt("Adds") != 1)
            {
                int i = PlayerPrefs.GetInt("Ads");
                if ((i % 5) == 0)
                {
                    MelrovikAds.getInterestitial("GamePlay");
                    Debug.Log("Interstitial = GamePlay");
                    i++;
                    PlayerPrefs.SetInt("Ads", i);
                }
                else if ((i % 5) == 1)
                {
                    MelrovikAds.getInterestitial("GamePlay1");
                    Debug.Log("Interstitial = GamePlay1");
                    i++;
                    PlayerPrefs.SetInt("Ads", i);
                }
                else if ((i % 5) == 2)
                {
                    MelrovikAds.getInterestitial("GamePlay2");
                    Debug.Log("Interstitial = GamePlay2");
                    i++;
                    PlayerPrefs.SetInt("Ads", i);
                }
                else if ((i % 5) == 3)
                {
                    MelrovikAds.getInterestitial("GamePlay3");
                    Debug.Log("Interstitial = GamePlay3");
                    i++;
                    PlayerPrefs.SetInt("Ads", i);
                }
                else if ((i % 5) == 4)
                {
                    MelrovikAds.getInterestitial("GamePlay4");
                    Debug.Log("Interstitial = GamePlay4");
                    i++;
                    PlayerPrefs.SetInt("Ads", i);
                }
            }
        }
    }
}
