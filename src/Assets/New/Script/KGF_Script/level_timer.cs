using UnityEngine;

public class level_timer : MonoBehaviour
{
    //vars
    public float level_time;
    float time_left;
    // Use this for initialization
    void Start()
    {
        time_left = level_time;
        PlayerPrefs.SetInt("TimeLeft", (int)time_left);
    }

    // Update is called once per frame
    void Update()
    {
        if (playUI.isTime)
        {
            time_left -= Time.deltaTime;
            if (time_left < 0)
            {
                time_left = 0;
            }
            PlayerPrefs.SetInt("TimeLeft", (int)time_left);
        }
    }
}
