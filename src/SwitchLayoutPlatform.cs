/*
 * Activates the standalone or Android pair of scene manager and canvas according to
 * SwitchPlatform's flags.
 */
using UnityEngine;
public class SwitchLayoutPlatform : MonoBehaviour 
{
    public GameObject SceneManagerAndroid;
    public GameObject SceneCanvasAndroid;

    public GameObject SceneManagerStandAlone;
    public GameObject SceneCanvasStandAlone;

    public static bool standAlone;
    public static bool android;

    void Start () 
	{
        // SwitchPlatform.android is forced to true first; standAlone is checked before it, so the
        // Android pair is used whenever SwitchPlatform.standAlone is false.
        SwitchPlatform.android = true;

        if (SwitchPlatform.standAlone)
        {
            SceneManagerStandAlone.SetActive(true);
            SceneCanvasStandAlone.SetActive(true);
        }
        else if (SwitchPlatform.android)
        {
            SceneManagerAndroid.SetActive(true);
            SceneCanvasAndroid.SetActive(true);
        }
	}
	
	void Update () 
	{
	}

}
