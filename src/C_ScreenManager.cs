/*
 * Sets a fixed 480 by 720 windowed resolution when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;


public class C_ScreenManager : MonoBehaviour
{
    public int ScreenWidth = 480;
    public int ScreenHeight = 720;

    void Awake ()
    {
        Screen.SetResolution (480, 720, false);
    }
}
