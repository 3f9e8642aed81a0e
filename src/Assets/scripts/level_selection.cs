/*
 * Drives the level selection menu. On start it enables buttons up to the saved HighestLevel and
 * initializes AdMob. Each levelN handler saves SelectLevel and levelselected, then calls common
 * only when HighestLevel is at least N−1. common plays a click, swaps the level panel for the
 * vehicle canvas, and shows a Unity Ads video or, failing that, an AdMob interstitial.
 * select_vehicle shows the loading object and loads scene index 2 after a 4-second coroutine wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using admob;

public class level_selection : MonoBehaviour
{
    //vars
    public GameObject loading;
    public GameObject level_sel;
    public GameObject vechile_sel;
    public static int levelselected;
    public GameObject[] button;
    public static int ringcount;
    private int hlA1;
    private int hlA2;
    private int hlA3;
    private int hlA4;
    private int hlA5;
    private int hlA6;

    // Use this for initialization
    void Start()
    {
        // The button array needs at least 9 entries. Indices 0–8 are enabled first so the next
        // loop only has to lock buttons.
        for (int i = 0; i <= 8; i++)
        {
            button[i].GetComponent<Button>().interactable = true;
        }
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        // Locks indices from HighestLevel through 8. With HighestLevel 3, buttons 0–2 stay usable
        // and 3–8 are locked. With no saved value, GetInt returns 0 and every button is locked.
        for (int i = hlA1; i < 9; i++)
        {
            button[i].GetComponent<Button>().interactable = false;
        }
        // setBtn has an empty body, so this call changes nothing.
        setBtn();

        admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
        admob.Admob.Instance().loadInterstitial();
    }
    void Update()
    {

    }
    public void setBtn()
    {

    }
    public void level1()
    {
        // level1 has no HighestLevel check and always proceeds to common.
        PlayerPrefs.SetInt("SelectLevel", 1);
        levelselected = 1;
        common();
    }
    public void level2()
    {
        PlayerPrefs.SetInt("SelectLevel", 2);
        // SelectLevel and levelselected are set even when the check below fails and common is
        // skipped.
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 2;
        if (hlA1 >= 1)
        {
            common();
        }
    }
    public void level3()
    {
        PlayerPrefs.SetInt("SelectLevel", 3);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 3;
        if (hlA1 >= 2)
        {
            common();
        }
    }
    public void level4()
    {
        PlayerPrefs.SetInt("SelectLevel", 4);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 4;
        if (hlA1 >= 3)
        {
            common();
        }
    }
    public void level5()
    {
        PlayerPrefs.SetInt("SelectLevel", 5);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 5;
        if (hlA1 >= 4)
        {
            common();
        }
    }
    public void level6()
    {
        PlayerPrefs.SetInt("SelectLevel", 6);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 6;
        if (hlA1 >= 5)
        {
            common();
        }
    }
    public void level7()
    {
        PlayerPrefs.SetInt("SelectLevel", 7);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 7;
        if (hlA1 >= 6)
        {
            common();
        }
    }
    public void level8()
    {
        PlayerPrefs.SetInt("SelectLevel", 8);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 8;
        if (hlA1 >= 7)
        {
            common();
        }
    }
    public void level9()
    {
        PlayerPrefs.SetInt("SelectLevel", 9);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 9;
        if (hlA1 >= 8)
        {
            common();
        }
    }
    public void level10()
    {
        PlayerPrefs.SetInt("SelectLevel", 10);
        hlA1 = PlayerPrefs.GetInt("HighestLevel");
        levelselected = 10;
        if (hlA1 >= 9)
        {
            common();
        }
    }
    void common()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        level_sel.SetActive(false);
        vechile_sel.GetComponent<Canvas>().enabled = true;

        // Unity Ads takes priority; AdMob is tried only when no Unity ad is ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        else
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
            }
        }

    }

    public void select_vehicle()
    {
        loading.SetActive(true);
        StartCoroutine(Loadnext());
    }

    void loadNext()
    {
        // Loads the scene at build index 2.
        Application.LoadLevel(2);
    }
    IEnumerator Loadnext()
    {
        // WaitForSeconds uses scaled time, so the load starts only while Time.timeScale is above
        // 0.
        yield return new WaitForSeconds(4);
        loadNext();

    }
}
