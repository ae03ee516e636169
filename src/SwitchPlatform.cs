/*
 * Chooses between the Android and standalone UI sets from two inspector flags; Start copies the
 * flags to statics for other code, and Update applies the choice every frame.
 */
using UnityEngine;

public class SwitchPlatform : MonoBehaviour
{
    public GameObject UIManagerAndroid;
    public GameObject UICanvasAndroid;
    public GameObject UIManagerStandAlone;
    public GameObject UICanvasStandAlone;
    public static bool standAlone = false, android = false;
    public bool isStandAlone = false, isAndroid = false;

    // Use this for initialization
    void Start()
    {
        // Copied once, so later changes to the instance flags do not reach the statics.
        standAlone = isStandAlone;
        android = isAndroid;
    }

    // Update is called once per frame
    void Update()
    {
        // Standalone wins when both flags are set; with neither set, no object is changed.
        if (isStandAlone)
        {
            UIManagerStandAlone.SetActive(true);
            UICanvasStandAlone.SetActive(true);
            UIManagerAndroid.SetActive(false);
            UICanvasAndroid.SetActive(false);
        }
        else if (isAndroid)
        {
            UIManagerStandAlone.SetActive(false);
            UICanvasStandAlone.SetActive(false);
            UIManagerAndroid.SetActive(true);
            UICanvasAndroid.SetActive(true);
        }
    }
}
