using UnityEngine;
using UnityEngine.UI;

//this script is used to emulate the touch with mouse on the desktop app; on touch input the emulation is turned off.
public class touchEmulator : MonoBehaviour
{
    public GameObject orbitboxTouch;
    /// <summary>
    /// Mouse input emulates touch only in keyboard-and-mouse mode. With neither flag set, the
    /// emulator setting is left unchanged. orbitboxTouch must carry Orbit_Box_Touch.
    /// </summary>
    void OnEnable()
    {
        if (HomeScene.isTouch){
            orbitboxTouch.GetComponent<Orbit_Box_Touch>().itsEmulateTouchWithMouse = false;
        }
        else if (HomeScene.isKeyBoardMouse){
            orbitboxTouch.GetComponent<Orbit_Box_Touch>().itsEmulateTouchWithMouse = true;
        }
    }
    void Update()
    {
    }
}
