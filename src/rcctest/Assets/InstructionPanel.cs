/*
 * Types out an instruction message one character at a time, then shows an OK button whose handler
 * hides the panel and reveals the map and a second canvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class InstructionPanel : MonoBehaviour
{
    public Text instruction_text;
    private int str_l;
    public GameObject ok_btn, inst_panel, map, rccanavas;
    private string str = "Jordan", str2;
    void Start()
    {
        map.SetActive(false);
        ok_btn.SetActive(false);
        rccanavas.SetActive(false);
        str_l = 0;
        int level = PlayerPrefs.GetInt("SelectLevel");
        // Only level 1 replaces the default text.
        if (level == 1)
        {
            str = "Pick the Passanger from one point and drop it to another. Be Careful from the traffic.";
        }
        showString();
    }
    void Update()
    {

    }
    void showString()
    {
        if (str_l < str.Length)
        {
            str_l++;
            str2 = str.Substring(0, str_l);
            // Calls itself again after 0.05 s, so a 20-character message finishes in about one
            // second.
            Invoke("showString", 0.05f);
        }
        else
        {
            ok_btn.SetActive(true);
        }
        GameObject.Find("instruction_text").GetComponent<Text>().text = str2;
    }
    public void okbtn()
    {
        inst_panel.SetActive(false);
        map.SetActive(true);
        rccanavas.SetActive(true);
    }
}
