/*
 * Runs the main-menu scene. Start records a first-run coin balance, sets up Unity Ads and AdMob,
 * and shows a top banner. It then either opens level selection straight away or shows a loading
 * screen, then an interstitial, then the menu. Button handlers swap panels, open store pages,
 * start an Android share chooser and toggle the background music. Sound state lives in three
 * places that must agree: the "Sound" pref (1 on, 0 off), soundVal (inverted: 0 on, 1 off) and the
 * soundOn/soundOff icons. Scene objects named "bg_music", "click", "GameObject" and
 * "VehicleSelection" are looked up by name, so they must exist and be active.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using UnityEngine.Advertisements;

public class mainUI : MonoBehaviour
{
    //vars
    public static string banner = null, inter;
    public GameObject mainMenu;
    public GameObject levelSelection;
    public GameObject loading;
    public GameObject quitPannel;
    public GameObject soundOn;
    public GameObject soundOff;
    /// <summary>
    /// Set before this scene loads to skip the loading screen and ad once; Start clears it after
    /// use.
    /// </summary>
    public static bool isNotShowAdd;
    /// <summary>
    /// Inverted against the "Sound" pref: 0 means music on, 1 means off.
    /// </summary>
    int soundVal;
    string body = "Download and The most thrilling 3D game with realistic effect. It contains Beautiful  HD environment with Easy and smooth controls of differnet kind of gun and shoot the enemy https://play.google.com/store/apps/details?id=com.example.shootergame";
    /// <summary>
    /// Static, so it outlives scene reloads in one session: the first Start forces music on, later
    /// Starts restore the saved choice.
    /// </summary>
    public static bool is_music;
    // Use this for initialization
    void Start()
    {        
        // GetInt returns 0 for a missing key, so only the first launch sets the marker and zeroes
        // TotalCoins.
        if (PlayerPrefs.GetInt("StartCoin") == 0)
        {
            PlayerPrefs.SetInt("StartCoin", 1);
            PlayerPrefs.SetInt("TotalCoins", 0);
        }
        // Default volume; the is_music branch below may set it back to 0.
        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        banner = "YOUR_ADMOB_BANNER_UNIT_ID";
        inter = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        admob.Admob.Instance().initAdmob(banner, inter);
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        admob.Admob.Instance().loadInterstitial();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundVal = 0;
        soundOn.SetActive(true);
        soundOff.SetActive(false);
        quitPannel.SetActive(false);
        // Needed because playUI.pause leaves timeScale at 0, and Invoke delays run on scaled time,
        // so the timed ad and menu would never fire.
        Time.timeScale = 1;
        mainMenu.SetActive(false);
        if (isNotShowAdd)
        {
            isNotShowAdd = false;
            levelSelection.SetActive(true);
            loading.SetActive(false);
        }
        else
        {
            // Timeline: ad attempt at 1 s, loading screen until the menu appears at 6 s.
            Invoke("showAdd", 1f);
            loading.SetActive(true);
            levelSelection.SetActive(false);
            Invoke("showMenu", 6f);
        }
        // On the first Start of a session, the saved Sound choice is overwritten with 1.
        if (is_music == false)
        {
            is_music = true;
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;
                soundOff.SetActive(true);
                soundOn.SetActive(false);
                soundVal = 1;
            }
            else
            {
                GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
                soundOff.SetActive(false);
                soundOn.SetActive(true);
                soundVal = 0;
            }
        }
    }
    void showAdd()
    {
        
        // If the interstitial has not loaded yet, nothing is shown and nothing is retried.
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        
    }
    void showMenu()
    {
        loading.SetActive(false);
        mainMenu.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Play()
    {
        clickSound();
        mainMenu.SetActive(false);
        levelSelection.SetActive(true);     
    }

    public void rate_us()
    {
        clickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busgame");
        
    }
    public void more_games()
    {
        clickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        
    }
    /// <summary>
    /// Builds an ACTION_SEND text/plain intent carrying body, wraps it in a "Share Via" chooser and
    /// starts it from Unity's current activity; it works only on Android.
    /// </summary>
    public void share()
    {
        clickSound();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }
    /// <summary>
    /// Toggles in both directions. clickSound runs first with the old pref, so turning sound off
    /// still clicks and turning it on is silent.
    /// </summary>
    public void sound_on()
    {
        clickSound();
        if (soundVal == 0)
        {
            PlayerPrefs.SetInt("Sound", 0);
            soundVal = 1;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            soundVal = 0;
            soundOff.SetActive(false);
            soundOn.SetActive(true);
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
        }       
    }

    /// <summary>
    /// Shows the main menu without hiding any other panel.
    /// </summary>
    public void backFromAnimalSel()
    {
        mainMenu.SetActive(true);
    }
    /// <summary>
    /// Stores n under SelectAnimal, then has level_selection on the object named "GameObject" call
    /// setBtn.
    /// </summary>
    public void select_animal(int n)
    {
        PlayerPrefs.SetInt("SelectAnimal", n);
        levelSelection.SetActive(true);
        GameObject.Find("GameObject").GetComponent<level_selection>().setBtn();
    }

    /// <summary>
    /// Hides loading too, so the menu can be reached from either level selection or the loading
    /// screen.
    /// </summary>
    public void backFromLevlSel()
    {
        clickSound();
        levelSelection.SetActive(false);
        loading.SetActive(false);
        mainMenu.SetActive(true);
    }

    /// <summary>
    /// Only the Canvas is disabled, so the object stays active and GameObject.Find can still locate
    /// it next time.
    /// </summary>
    public void backFromVehicleSel()
    {
        clickSound();
        levelSelection.SetActive(true);
        GameObject.Find("VehicleSelection").GetComponent<Canvas>().enabled = false;

    }
    /// <summary>
    /// Loads the scene at build index 1.
    /// </summary>
    void loadNext()
    {
        Application.LoadLevel(1);
    }

    public void quit()
    {
        clickSound();
        quitPannel.SetActive(true);
    }
    /// <summary>
    /// Confirm button of the quit panel opened by quit.
    /// </summary>
    public void yes()
    {
        clickSound();
        Application.Quit();
    }
    public void no()
    {
        clickSound();
        quitPannel.SetActive(false);
    }

    /// <summary>
    /// Plays the click only while the "Sound" pref is exactly 1.
    /// </summary>
    void clickSound()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }
    }
}
