/*
 * Drives the in-game HUD. Start shows the instruction panel and keeps isTime false until press_ok.
 * pause and resume switch timeScale between 0 and 1. Update polls the static is_cpmp_level flag
 * and loads the completion scene 3 seconds later. Scene build indices used: 1 menu, 2 restart, 3
 * complete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playUI : MonoBehaviour
{
    public GameObject pauseUI, InstructionPannel;
    int val;
    public static bool is_cpmp_level;
    // Use this for initialization
    void Start()
    {
        isTime = false;
        pauseUI.SetActive(false);
        Time.timeScale = 1;
        InstructionPannel.SetActive(true);
    }

    /// <summary>
    /// Static, so other scripts can read it; it stays false until the instructions are dismissed.
    /// </summary>
    public static bool isTime = false;

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared first so complete is scheduled once, not every frame; the 3-second
        // delay uses scaled time, so it waits while paused.
        if (is_cpmp_level)
        {
            is_cpmp_level = false;
            Invoke("complete", 3f);
        }
    }
    public void pause()
    {
        Time.timeScale = 0;
        pauseUI.SetActive(true);
    }
    public void resume()
    {
        Time.timeScale = 1;
        pauseUI.SetActive(false);
    }
    public void complete()
    {
        Application.LoadLevel(3);
    }
    public void menu()
    {
        
        Application.LoadLevel(1);
    }
    public void restart()
    {
        Application.LoadLevel(2);

    }
    public void rateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bridgegame");
    }

    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void tuk_tuk_Add()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rickshawgame");
    }
    public void changeControl()
    {
        // Flips steering-wheel control on the car found by the "vehicle" tag.
        RCCCarControllerV2 car = GameObject.FindGameObjectWithTag("vehicle").GetComponent<RCCCarControllerV2>();
        car.steeringWheelControl = !car.steeringWheelControl;
    }

    public void press_ok()
    {
        isTime = true;
        InstructionPannel.SetActive(false);
    }
}
