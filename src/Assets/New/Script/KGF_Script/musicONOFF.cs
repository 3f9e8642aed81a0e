/*
 * While this object is enabled, all audio is paused and isSound reads true; disabling it undoes
 * both.
 */
using UnityEngine;
using UnityEngine.UI;

public class musicONOFF : MonoBehaviour
{
    public static bool isSound;
    void OnEnable()
    {
        AudioListener.pause = true;
        isSound = true;
    }
    void OnDisable()
    {
        AudioListener.pause = false;
        isSound = false;
    }
}
