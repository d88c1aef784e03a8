/*
 * Main menu scene controller. Its buttons switch between the worlds, level-selection, options,
 * rate and exit panels. Escape (the Android back key) closes the topmost open panel in a fixed
 * order; with no panel open, it shows the exit panel and at most one interstitial per instance. On
 * scene load, GameSettings flags decide whether the level or worlds panel reopens. Picking a level
 * loads scene "worldN_levelM" asynchronously with a progress bar. A banner shows while the menu is
 * enabled, and a rate prompt appears on certain launch counts.
 */
using System.Collections;
using System.Collections.Generic;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

	public GameObject PanelWorlds;
	public ChooseLevel PanelChooseLevel;	
	public GameObject PanelOptions;	
	public GameObject PanelLoading;	
	public GameObject PanelExit;	
	public GameObject PanelRateUs;	

	public Image LoadingProgress;

    public SoundButton SoundButton;
    public VibrationButton VibrationButton;

    public GameObject SpaceBackground;

    /// <summary>
    /// Limits the exit interstitial to one showing for the life of this component.
    /// </summary>
    bool interstitialShown = false;

    string RateLink = "market://details?id=YOUR_PACKAGE_ID";

    void Start()
    {
        checkRateMessage();
    }


    void OnEnable()
    {
        // The banner is shown only if it has already loaded when the menu is enabled; this code
        // does not show a banner that loads later.
        if (Appodeal.isLoaded(Appodeal.BANNER))
        {
            Appodeal.show(Appodeal.BANNER_BOTTOM);
        }
    }

    void OnDisable()
    {
        Appodeal.hide(Appodeal.BANNER);
    }

	void Update () {

		if(Input.GetKeyDown("escape")) {
            SoundController.instance.PlayButtonClick();

			// The checks run in this order, so each press closes only the first active panel; from
			// level selection it goes back to the worlds panel.
			if (PanelChooseLevel.gameObject.activeSelf) {
				PanelWorlds.SetActive(true);
				PanelChooseLevel.gameObject.SetActive(false);
			}else if (PanelWorlds.activeSelf) {
                PanelWorlds.SetActive(false);
                SpaceBackground.SetActive(false);
            } else if (PanelOptions.activeSelf) {
				PanelOptions.SetActive(false);
			}else if (PanelRateUs.activeSelf) {
				PanelRateUs.SetActive(false);
			}else if (PanelExit.activeSelf) {
                PanelExit.SetActive(false);
            }else {
                PanelExit.SetActive(true);
                if (Appodeal.isLoaded(Appodeal.INTERSTITIAL) && !interstitialShown)
                {
                    interstitialShown = true;
                    Appodeal.show(Appodeal.INTERSTITIAL);
                }
            }
		}
	}

    /// <summary>
    /// Runs each time a scene loads while this object exists. cameFromLevel is checked before
    /// showWorldsPanel, and each flag is cleared once it has been handled.
    /// </summary>
    void OnLevelWasLoaded()
    {
        if (GameSettings.cameFromLevel)
        {
            OpenLevelsPanel();
        }
        else
        {
            if (GameSettings.showWorldsPanel)
            {
                PanelWorlds.SetActive(true);
                SpaceBackground.SetActive(true);
                GameSettings.showWorldsPanel = false;
            }
        }
    }  

    //---------------------- Rate message methods ----------------------------

    void checkRateMessage()
    {
        // if user rated game just return
        if (PlayerPrefs.GetInt("GameRated", 0) == 1)
        {
            return;
        }

        // if rate message just shown return
        if (PlayerPrefs.GetInt("RateShown", 0) == 1)
        {
            return;
        }

        // The prompt appears on the 3rd, 10th and 20th launch as counted by Loading. RateShown
        // then blocks it for the rest of that launch, and GameRated blocks it for good after Yes.
        int launchCount = PlayerPrefs.GetInt("LaunchCount");

        if (launchCount == 3 || launchCount == 10 || launchCount == 20)
        {
            PlayerPrefs.SetInt("RateShown", 1);
            PanelRateUs.SetActive(true);
        }
    }
    //------------------------------------------------------------------------

    /// <summary>
    /// / -----------------------  Buttons methods ---------------------------------------
    /// </summary>

    public void OnPlayButton() {
        PanelWorlds.SetActive(true);
        SpaceBackground.SetActive(true);
    }

    public void OnOptionsButton() {
        PanelOptions.SetActive(true);
    }

    public void OnCloseOptionsButton() {
        PanelOptions.SetActive(false);
    }

    public void OnSoundButton() {
        GameSettings.SoundOn = !GameSettings.SoundOn;
        SoundButton.SetButtonImage(GameSettings.SoundOn);
	}

	public void OnVibroButton() {
        GameSettings.VibrationOn = !GameSettings.VibrationOn;
        VibrationButton.SetButtonImage(GameSettings.VibrationOn);

        if (GameSettings.VibrationOn)
        {
            // The device vibrates once, as feedback, only when vibration is turned on.
            Handheld.Vibrate();
        }
	}

    public void OnWorldButton(int world)
    {
        PanelWorlds.SetActive(false);
        PanelChooseLevel.OpenChooseLevelPanel(world);
    }

    public void OnLevelButton(int world, int level)
    {
        PanelLoading.SetActive(true);
        PanelChooseLevel.gameObject.SetActive(false);
        // For example, world 2 and level 7 give "world2_level7", which must be a scene in the
        // build for the load to work.
        string levelname = "world" + world.ToString() +"_level" + level.ToString();
        StartCoroutine(LoadLevel(levelname));
    }

    public void OnWorldsBackButton()
    {
        PanelWorlds.SetActive(false);
        SpaceBackground.SetActive(false);
    }

    public void OnChooseLevelBackButton()
    {
        PanelWorlds.SetActive(true);
        PanelChooseLevel.gameObject.SetActive(false);
    }

    IEnumerator LoadLevel(string name){

		AsyncOperation ao = SceneManager.LoadSceneAsync (name);

		while (!ao.isDone) 
		{
			// Progress is divided by 0.9 because async loading stays at 0.9 until the scene
			// activates.
			LoadingProgress.transform.localScale = new Vector3 (ao.progress / 0.9f, 1, 1);
			yield return null;
		}	
	}

    void OpenLevelsPanel()
    {
        SpaceBackground.SetActive(true);
        PanelChooseLevel.OpenChooseLevelPanel(GameSettings.lastPlayedWorld);
        // Cleared so that later scene loads do not reopen the level panel.
        GameSettings.cameFromLevel = false;
    }

    //------------ Rate window methods
    public void OnRateYes()
    {
        PanelRateUs.SetActive(false);
        PlayerPrefs.SetInt("GameRated", 1);
        // The game is marked as rated before the store page opens, so the prompt does not return
        // even if the page fails to open.
        Application.OpenURL(RateLink);
    }

    public void OnRateNo()
    {
        PanelRateUs.SetActive(false);
    }
    //------------

    //-------------- Exit panel methods

    public void OnExitYesButton()
    {
        print("exit");
        Application.Quit();
    }

    public void OnExiteNoButton()
    {
        PanelExit.SetActive(false);
    }

    //-------------------------------------------------------------------
}
