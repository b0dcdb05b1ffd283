/*
 * Handles the game's UI buttons and its AdMob ads. Each public button handler plays the click
 * sound, shows or hides the children of the panel roots it switches between, and resets the static
 * game state in ControlClick and ManagerItem that other scripts read. Start subscribes to
 * interstitial events and creates the shared banner. FixedUpdate then loads an interstitial and
 * shows the banner whenever isBanner is true. Handlers that show an interstitial hide the banner
 * and set isBanner again, so the next physics step reloads the ad and shows the banner again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {
	public GameObject UIReady;
	public GameObject UIBG;
	public GameObject UIInGame;
	public GameObject UIPause;
	public GameObject UIVictory;
	public GameObject UITimeOut;
    public GameObject audioButton;

    public GameObject hintBorder1;
    public GameObject hintBorder2;

	// Use Admob
	static GoogleMobileAdBanner banner1;
	/// <summary>
	/// Latch for the end-of-round preload in FixedUpdate; the time-out handlers clear it so the
	/// next time-out can preload again.
	/// </summary>
	bool isVideo;
	
	private const string MY_BANNERS_AD_UNIT_ID      = "YOUR_BANNER_AD_UNIT_ID";
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	private const string MY_VIDEOS_AD_UNIT_ID       = "YOUR_VIDEO_AD_UNIT_ID";
	
	/// <summary>
	/// Set by the loaded event and cleared by the opened event; handlers show an interstitial only
	/// while it is true.
	/// </summary>
	private bool IsInterstisialsAdReady = true;
	
	/// <summary>
	/// Starts true, so the first FixedUpdate sets the interstitial unit, loads an ad and shows the
	/// banner once.
	/// </summary>
	private bool isBanner = true;
    private void Awake()
    {
        
    }

    /// <summary>
    /// Subscribes before Init and creates banner1, which FixedUpdate and the handlers use; Unity
    /// runs Start before the first FixedUpdate.
    /// </summary>
    void Start() {
		AndroidAdMobController.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
		AndroidAdMobController.instance.OnInterstitialOpened += OnInterstisialsOpen;
		AndroidAdMobController.instance.Init(MY_BANNERS_AD_UNIT_ID);
		
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		
    }
	
	private void OnInterstisialsLoaded() {
		IsInterstisialsAdReady = true;
	}
	
	private void OnInterstisialsOpen() {
		IsInterstisialsAdReady = false;
	}

    private void FixedUpdate() {
		if(isBanner) {
		    AndroidAdMobController.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
		    AndroidAdMobController.instance.LoadInterstitialAd();
			banner1.Show();
			isBanner = false;
		}
		
		// Loads an interstitial once per end of round; isVideo stays true until a time-out handler
		// that shows an ad resets it.
		if(ControlClick.isEnd && isVideo == false) {
			AndroidAdMobController.instance.LoadInterstitialAd();
			isVideo = true;
		}
    }

    /// <summary>
    /// Moves both hint borders to y = -10, below the board, whose lowest row sits at Config.yEnd =
    /// -3.
    /// </summary>
    void RemoveHint() {
        hintBorder1.transform.position = new Vector3(0, -10, 0);
        hintBorder2.transform.position = new Vector3(0, -10, 0);
    }

    public void ReadyButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIReady.transform) {
            child.gameObject.SetActive(false);
            // isReady is set inside the loop, so it becomes true only when UIReady has at least
            // one child.
            ControlClick.isReady = true;
        }
    }

    public void NextLevelButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIReady.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UIVictory.transform) {
            child.gameObject.SetActive(false);
        }
        // The level is raised before the time is derived, so the new level's time limit is used.
        ControlClick.level++;
        // The limit drops 5 seconds per level from 240, with a floor of 90. Level 2 gives 235, and
        // level 31 gives 240 - 150 = 90.
        ControlClick.time = 240 - (ControlClick.level - 1) * 5;
        if(ControlClick.time <= 90f) {
            ControlClick.time = 90f;
        }
        ControlClick.currentTime = ControlClick.time;
        ControlClick.fillAmount = 1f;
        ControlClick.isReady = false;
        ControlClick.isWin = false;
        ControlClick.isSoundWin = false;
        ControlClick.isUpdateStage = true;
        // isUpdateStage and isNextLevel are flags that other scripts pick up to rebuild the stage
        // for the new level.
        ControlClick.isNextLevel = true;

		// The banner is hidden before the interstitial. Setting isBanner makes FixedUpdate load a
		// fresh interstitial and show the banner again afterwards.
		if(IsInterstisialsAdReady) {
			banner1.Hide();
		    AndroidAdMobController.instance.ShowInterstitialAd();
		    IsInterstisialsAdReady = true;
			isBanner = true;
		}
    }

    public void MenuVictoryButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIBG.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UIInGame.transform) {
            child.gameObject.SetActive(false);
        }
        foreach (Transform child in UIVictory.transform) {
            child.gameObject.SetActive(false);
        }
        // Clearing ManagerItem.isStart and the ready flag returns the game to the menu state
        // behind the UIBG panel.
        ManagerItem.isStart = false;
        ControlClick.isWin = false;
        ControlClick.isReady = false;
	}

    public void PauseButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIPause.transform) {
            child.gameObject.SetActive(true);
        }
        // isPause is the shared flag that other scripts check while the pause panel is open;
        // ResumeButton clears it.
        ControlClick.isPause = true;
    }


    public void ReplayVictoryButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIReady.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UIVictory.transform) {
            child.gameObject.SetActive(false);
        }
        // This keeps the current level, so only the clock, the fill bar and the win flags reset.
        ControlClick.time = 240 - (ControlClick.level - 1) * 5;
        if(ControlClick.time <= 90f) {
            ControlClick.time = 90f;
        }
        ControlClick.currentTime = ControlClick.time;
        ControlClick.isUpdateScore = true;
        ControlClick.fillAmount = 1f;
        ControlClick.isReady = false;
        ControlClick.isWin = false;
        ControlClick.isSoundWin = false;
        ControlClick.isReplay = true;
        // Clears any active hint so HintButton can grant another one.
        ControlClick.isHint = false;
    }

    public void ResumeButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIPause.transform) {
            child.gameObject.SetActive(false);
        }
        ControlClick.isPause = false;
    }

    public void ReplayPauseButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIReady.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UIPause.transform) {
            child.gameObject.SetActive(false);
        }
        ControlClick.time = 240 - (ControlClick.level - 1) * 5;
        if(ControlClick.time <= 90f) {
            ControlClick.time = 90f;
        }
        ControlClick.currentTime = ControlClick.time;
        ControlClick.fillAmount = 1f;
        ControlClick.isReady = false;
        ControlClick.isReplay = true;
        ControlClick.isPause = false;
        ControlClick.isUpdateScore = true;
        // Restores the score saved in PlayerPrefs under "Score". GetFloat returns 0 when the key
        // was never written.
        ControlClick.score = PlayerPrefs.GetFloat("Score");
        RemoveHint();
    }

    public void MenuPauseButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIBG.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UIInGame.transform) {
            child.gameObject.SetActive(false);
        }
        foreach (Transform child in UIPause.transform) {
            child.gameObject.SetActive(false);
        }
        ControlClick.isPause = false;
        ControlClick.isReady = false;
        ManagerItem.isStart = false;
        RemoveHint();
    }

    public void MenuTimeOutButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIBG.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UIInGame.transform) {
            child.gameObject.SetActive(false);
        }
        foreach (Transform child in UITimeOut.transform) {
            child.gameObject.SetActive(false);
        }
        RemoveHint();
        ManagerItem.isStart = false;
        // Clearing isEnd lets FixedUpdate's end-of-round preload fire on the next time-out.
        ControlClick.isEnd = false;
        ControlClick.isReady = false;

		if(IsInterstisialsAdReady) {
			banner1.Hide();
		    AndroidAdMobController.instance.ShowInterstitialAd();
		    IsInterstisialsAdReady = true;
			isVideo = false;
			isBanner = true;
		}
    }



    public void ReplayTimeOutButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIReady.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UITimeOut.transform) {
            child.gameObject.SetActive(false);
        }
        // After a time-out the base is 300 rather than 240, still minus 5 per level with a floor
        // of 90. Level 2 gives 295, and the floor is first reached at level 43 (300 - 210).
        ControlClick.time = 300 - (ControlClick.level - 1) * 5;
        if(ControlClick.time <= 90f) {
            ControlClick.time = 90f;
        }
        ControlClick.currentTime = ControlClick.time;
        ControlClick.fillAmount = 1f;
        ControlClick.isReady = false;
        ControlClick.isReplay = true;
        ControlClick.isEnd = false;
        ControlClick.isUpdateScore = true;
        ControlClick.score = PlayerPrefs.GetFloat("Score");
        RemoveHint();

		if(IsInterstisialsAdReady) {
			banner1.Hide();
		    AndroidAdMobController.instance.ShowInterstitialAd();
		    IsInterstisialsAdReady = true;
			// Resetting isVideo re-arms the single preload that runs when ControlClick.isEnd is
			// next set.
			isVideo = false;
			isBanner = true;
		}
    }

    public void NextLevelTimeOutButton() {
        audioButton.GetComponent<AudioSource>().Play();
        foreach (Transform child in UIReady.transform) {
            child.gameObject.SetActive(true);
        }
        foreach (Transform child in UITimeOut.transform) {
            child.gameObject.SetActive(false);
        }
        // The level is raised before the 300-based time is derived, so level 1 moving to 2 gives
        // 295 seconds.
        ControlClick.level++;
        ControlClick.time = 300 - (ControlClick.level - 1) * 5;
        if(ControlClick.time <= 90f) {
            ControlClick.time = 90f;
        }
        ControlClick.currentTime = ControlClick.time;
        ControlClick.fillAmount = 1f;
        ControlClick.isReady = false;
        ControlClick.isEnd = false;
        ControlClick.isSoundWin = false;
        ControlClick.isUpdateStage = true;
        ControlClick.isNextLevel = true;

		if(IsInterstisialsAdReady) {
			banner1.Hide();
		    AndroidAdMobController.instance.ShowInterstitialAd();
		    IsInterstisialsAdReady = true;
			isVideo = false;
			isBanner = true;
		}
	}
	
	public void HintButton() {
        audioButton.GetComponent<AudioSource>().Play();
        // A hint is granted only when one remains and none is active. The lowered count is saved
        // under "SaveHint" so it survives restarts.
        if(ControlClick.numHint > 0 && !ControlClick.isHint) {
            ControlClick.isHint = true;
            ControlClick.numHint--;
            PlayerPrefs.SetInt("SaveHint", ControlClick.numHint);
        }
    }
}
