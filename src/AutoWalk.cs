/*
 * Runs an automatic camera tour that walks a target object along authored paths, turning it
 * between segments and fading a black overlay between paths, then loops back to the first path. On
 * the first enable in a run (static counter zero), it shows an intro canvas and hides the tour UI.
 * The tour then starts from ClickHoverInstruction, either when called directly or when Update sees
 * that SetTimer has set onTimer after 15 seconds. Later enables skip the intro and start the tour
 * at once. A press or drag stops the automatic turns, and five seconds after release TouchWait
 * re-aims the orbit camera. The minimap methods scale the map images in and out and freeze or
 * restore Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AutoWalk : MonoBehaviour
{
    [Header("Camera Paths")]
    public CameraPaths[] CamPath;

    [Header("Other")]
    public GameObject TargetForPath;
    public GameObject ceilingCap;
    public GameObject wallCap;
    public Image fadeImage;

    public GameObject miniMapImageAndroid;
    public GameObject miniMapImageStandAlone;

    public GameObject miniMapButtonAndroid;
    public GameObject miniMapButtonStandAlone;

    public GameObject InteractiveButtonAndroid;
    public GameObject InteractiveButtonStandAlone;

    public GameObject SettingsButtonAndroid;
    public GameObject SettingsButtonStandAlone;

    public GameObject autoWalkCanvas;

    public GameObject mapOnAndroid;
    public GameObject mapOffAndroid;

    public GameObject mapOnStandAlone;
    public GameObject mapOffStandAlone;

    public GameObject manualMapButton1;
    public GameObject manualMapButton2;



    /// <summary>
    /// Static, so it keeps its value across enables of any instance; only the first enable sees
    /// zero and gets the intro, because that branch increments it.
    /// </summary>
    public static int autoWalkCounter;
    private bool isPaused = true;
    private float fracValue;
    bool fadeAway = true;
    bool isAutoTouch;
    /// <summary>
    /// Static flag that is true only while the intro canvas is up; cleared when the tour starts by
    /// either route.
    /// </summary>
    public static bool isAutoTourCanvasOpen = false;

    public Transform OrbitCamera;
    private bool isTouch;

    private bool onTimer;
    private bool isGoClicked;

    /// <summary>
    /// pathIndex and segmentIndex are AutoWalkTour's position in CamPath; touchedSegmentIndex is
    /// the segment that was running when the latest press began, which TouchWait compares against.
    /// </summary>
    int pathIndex, segmentIndex, touchedSegmentIndex;

    /// <summary>
    /// Together these gate the minimap: busy blocks repeated open and close requests while one is
    /// in progress, and open records which of the two is allowed next.
    /// </summary>
    bool isMiniMapOpen;
    bool isMiniMapBusy;

    [HideInInspector] public GameObject homeSceneButtonParent;

    private void OnEnable()
    {
        isTouch = false;

        homeSceneButtonParent = GameObject.FindGameObjectWithTag("ButtonParent");

        fadeImage.gameObject.SetActive(false);

        mapOffAndroid.SetActive(true);
        mapOffStandAlone.SetActive(true);

        ceilingCap.SetActive(true);
        wallCap.SetActive(true);



        manualMapButton1.SetActive(false);
        manualMapButton2.SetActive(false);

        if (autoWalkCounter == 0)
        {
            isAutoTourCanvasOpen = true;
            autoWalkCanvas.SetActive(true);
            // Started by name so that ClickHoverInstruction can stop it by the same name if the
            // visitor starts before the 15 seconds run out.
            StartCoroutine("SetTimer");

            miniMapImageAndroid.SetActive(false);
            miniMapImageStandAlone.SetActive(false);

            miniMapButtonAndroid.SetActive(false);
            miniMapButtonStandAlone.SetActive(false);

            InteractiveButtonAndroid.SetActive(false);
            InteractiveButtonStandAlone.SetActive(false);

            SettingsButtonAndroid.SetActive(false);
            SettingsButtonStandAlone.SetActive(false);

            homeSceneButtonParent.SetActive(false);
            autoWalkCounter++;
        }
        else
        {
            // Later enables show the overlay straight away so the fade-in at the start of each
            // path is visible.
            fadeImage.gameObject.SetActive(true);
            isAutoTourCanvasOpen = false;
            autoWalkCanvas.SetActive(false);

            miniMapImageAndroid.SetActive(true);
            miniMapImageStandAlone.SetActive(true);

            miniMapButtonAndroid.SetActive(true);
            miniMapButtonStandAlone.SetActive(true);

            InteractiveButtonAndroid.SetActive(true);
            InteractiveButtonStandAlone.SetActive(true);

            SettingsButtonAndroid.SetActive(true);
            SettingsButtonStandAlone.SetActive(true);


            // The target is placed before StartTour because AutoWalkTour waits one frame before
            // positioning it itself.
            TargetForPath.transform.position = CamPath[0].noOfPath[0].StartPoint;

            StartTour();

            homeSceneButtonParent.SetActive(true);


        }

    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(isAutoTouch);
        
        // onTimer is set by SetTimer; isGoClicked keeps the timer from starting the tour a second
        // time, and clearing onTimer makes it act once.
        if (onTimer && !isGoClicked)
        {
            ClickHoverInstruction();
            onTimer = false;
        }

        // && binds tighter than ||, so this reads as (touch ended) or (mouse released); each
        // release schedules a TouchWait five seconds later.
        if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended || Input.GetMouseButtonUp(0))
        {
            isAutoTouch = false;
            StartCoroutine("TouchWait");
        }
        else if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved || Input.GetMouseButtonDown(0))
        {
            isAutoTouch = true;
            touchedSegmentIndex = segmentIndex;

            Debug.Log("StopCoroutine");
            StopCoroutine("TouchWait");
        }
    }

    /// <summary>
    /// Ends the intro and starts the tour, either from the timer via Update or when called
    /// directly; it scales the canvas to zero as well as deactivating it, and shows the tour UI.
    /// </summary>
    public void ClickHoverInstruction()
    {
        fadeImage.gameObject.SetActive(true);
        isGoClicked = true;
        // Stops the SetTimer started by name in OnEnable, so it cannot set onTimer later.
        StopCoroutine("SetTimer");

        isAutoTourCanvasOpen = false;
        autoWalkCanvas.transform.localScale = new Vector3(0, 0, 0);
        autoWalkCanvas.SetActive(false);
        isTouch = false;

        miniMapImageAndroid.SetActive(true);
        miniMapImageStandAlone.SetActive(true);

        miniMapButtonAndroid.SetActive(true);
        miniMapButtonStandAlone.SetActive(true);

        InteractiveButtonAndroid.SetActive(true);
        InteractiveButtonStandAlone.SetActive(true);

        SettingsButtonAndroid.SetActive(true);
        SettingsButtonStandAlone.SetActive(true);
        TargetForPath.transform.position = CamPath[0].noOfPath[0].StartPoint;
        StartTour();

        homeSceneButtonParent.SetActive(true);
    }

    /// <summary>
    /// Scaled-time wait, so it stretches if Time.timeScale is lowered.
    /// </summary>
    IEnumerator SetTimer()
    {
        yield return new WaitForSeconds(15);
        onTimer = true;
    }

    /// <summary>
    /// Each pass of the outer loop plays one path: it resets rotation and camera, fades in, runs
    /// every segment, holds, fades out and moves to the next path. When the last path ends, it
    /// resets both indices and starts a fresh copy of itself, so the tour repeats until the
    /// behaviour stops.
    /// </summary>
    public IEnumerator AutoWalkTour()
    {
        yield return null;

        while (pathIndex < CamPath.Length)
        {
            segmentIndex = 0;

            if (segmentIndex == 0)
            {
                // Every path begins from its own initPlayerRotation, with the orbit camera
                // recentred on both axes.
                TargetForPath.transform.localRotation = Quaternion.Euler(CamPath[pathIndex].initPlayerRotation);
                OrbitCamera.GetComponent<Orbit_Box>().SetRotationHorizontal(0);
                OrbitCamera.GetComponent<Orbit_Box>().SetRotationVertical(0);
            }
            TargetForPath.transform.position = CamPath[pathIndex].noOfPath[segmentIndex].StartPoint;

            // Alpha starts at 2 and drops by about one per second; at 60 fps that is roughly 120
            // frames, or about two seconds, before the overlay is clear.
            for (float i = 2f; i >= 0; i -= Time.deltaTime / 1.0f)
            {
                fadeImage.color = new Color(0, 0, 0, i);
                yield return null;
            }


            while (segmentIndex < CamPath[pathIndex].noOfPath.Length)
            {
                // The move runs in the target's local space over PathDelay seconds with sine
                // easing, and the next statement waits one extra second after it.
                iTween.MoveTo(TargetForPath, iTween.Hash("position", CamPath[pathIndex].noOfPath[segmentIndex].EndPoint,
                                                         "time", CamPath[pathIndex].noOfPath[segmentIndex].PathDelay,
                                                         "islocal", true,
                                                         "easeType", "easeInOutSine"));

                // For example, PathDelay 4 gives a 4 second move and a 5 second wait before the
                // turn.
                yield return new WaitForSeconds(CamPath[pathIndex].noOfPath[segmentIndex].PathDelay + 1);

                // While a press is held, the turn and its wait are skipped and the walk goes
                // straight on to the next segment.
                if (!isAutoTouch)
                {
                    // Turns to an absolute yaw of AngleOfTurn over AngleDelay seconds; the wait
                    // after it adds one more second.
                    iTween.RotateTo(TargetForPath, iTween.Hash("rotation", new Vector3(0, CamPath[pathIndex].noOfPath[segmentIndex].AngleOfTurn, 0),
                                                               "time", CamPath[pathIndex].noOfPath[segmentIndex].AngleDelay,
                                                               "easeType", "easeInOutSine"));

                    yield return new WaitForSeconds(CamPath[pathIndex].noOfPath[segmentIndex].AngleDelay + 1);
                }

                Debug.Log("Hello");
                segmentIndex++;
            }
            // Holds 5 seconds on the last segment's end before fading to black.
            yield return new WaitForSeconds(5);

            // Alpha rises from 0 to 1 by deltaTime each frame, so the fade to black takes about
            // one second.
            for (float i = 0f; i <= 1; i += Time.deltaTime)
            {
                fadeImage.color = new Color(0, 0, 0, i);
                yield return null;
            }


            pathIndex++;

        }

        pathIndex = 0;
        segmentIndex = 0;

        StartCoroutine(AutoWalkTour());
    }

    
    /// <summary>
    /// Runs five seconds after a release unless a new press stops it first; segmentIndex equals the
    /// segment count once a path's last segment is done, so the range check keeps the lookup in
    /// bounds.
    /// </summary>
    IEnumerator TouchWait()
    {
        yield return new WaitForSeconds(5);
        // If the walk moved on to another segment while the visitor looked around, the camera is
        // turned to face that segment's turn angle; otherwise it is recentered.
        if (touchedSegmentIndex < segmentIndex && CamPath[pathIndex].noOfPath.Length > 1 && segmentIndex < CamPath[pathIndex].noOfPath.Length)
        {
            // Horizontal offset is AngleOfTurn minus the target's current yaw minus 90; for
            // example, AngleOfTurn 180 with target yaw 90 gives 0.
            OrbitCamera.GetComponent<Orbit_Box>().SetRotationHorizontal((CamPath[pathIndex].noOfPath[segmentIndex].AngleOfTurn) - (TargetForPath.transform.localEulerAngles.y) - 90);
            OrbitCamera.GetComponent<Orbit_Box>().SetRotationVertical(0);
        }
        else
        {
            OrbitCamera.GetComponent<Orbit_Box>().SetRotationHorizontal(0);
            OrbitCamera.GetComponent<Orbit_Box>().SetRotationVertical(0);
        }
    }

    /// <summary>
    /// Grows both minimap images to full size over 0.5 s, then after 1 s marks the map open and
    /// sets timeScale to 0. That freezes scaled time, so the tour's WaitForSeconds and deltaTime
    /// fades stop advancing.
    /// </summary>
    IEnumerator PausedState()
    {
        iTween.ScaleTo(miniMapImageAndroid, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                                                        "time", 0.5f,
                                                        "easeType", "linear"));
        iTween.ScaleTo(miniMapImageStandAlone, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                                                           "time", 0.5f,
                                                           "easeType", "linear"));
        yield return new WaitForSeconds(1);
        isMiniMapOpen = true;
        isMiniMapBusy = false;

        Time.timeScale = 0f;



    }

    /// <summary>
    /// Shrinks both minimap images at speed 7 instead of a fixed time, then marks the map closed
    /// and restores normal time after 0.3 s.
    /// </summary>
    IEnumerator UnPausedState()
    {
        iTween.ScaleTo(miniMapImageAndroid, iTween.Hash("scale", new Vector3(0, 0, 0),
                                                        "speed", 7,
                                                        "easeType", "linear"));
        iTween.ScaleTo(miniMapImageStandAlone, iTween.Hash("scale", new Vector3(0, 0, 0),
                                                           "speed", 7,
                                                           "easeType", "linear"));
        yield return new WaitForSeconds(0.3f);
        isMiniMapOpen = false;
        isMiniMapBusy = false;

        Time.timeScale = 1f;

    }




    /// <summary>
    /// Each call starts another AutoWalkTour coroutine from its current indices.
    /// </summary>
    public void StartTour()
    {
        StartCoroutine(AutoWalkTour());
    }


    /// <summary>
    /// Opens the map only when it is fully closed and idle; the on/off icons switch at once, while
    /// PausedState handles the animation and the pause.
    /// </summary>
    public void ScaleMinimap()
    {
        if (!isMiniMapOpen && !isMiniMapBusy)
        {
            // isMiniMapBusy makes repeated clicks do nothing until PausedState sets isMiniMapOpen.
            isMiniMapBusy = true;

            Debug.Log("Open Map!!");

            mapOnAndroid.SetActive(true);
            mapOffAndroid.SetActive(false);
            mapOnStandAlone.SetActive(true);
            mapOffStandAlone.SetActive(false);

            StartCoroutine(PausedState());
        }
    }


    /// <summary>
    /// Closes immediately: the icons switch, the shrink animation starts and time resumes in the
    /// same call, so both flags are reset without waiting for the animation to finish.
    /// </summary>
    public void CloseMinimap()
    {
        // Works only once the open animation has finished and isMiniMapOpen is set.
        if (isMiniMapOpen && !isMiniMapBusy)
        {
            isMiniMapBusy = true;

            mapOnAndroid.SetActive(false);
            mapOffAndroid.SetActive(true);
            mapOnStandAlone.SetActive(false);
            mapOffStandAlone.SetActive(true);

            iTween.ScaleTo(miniMapImageAndroid, iTween.Hash("scale", new Vector3(0, 0, 0),
                                                        "speed", 7,
                                                        "easeType", "linear"));
            iTween.ScaleTo(miniMapImageStandAlone, iTween.Hash("scale", new Vector3(0, 0, 0),
                                                           "speed", 7,
                                                           "easeType", "linear"));
            isMiniMapOpen = false;
            isMiniMapBusy = false;

            Time.timeScale = 1f;
        }
    }

}


/// <summary>
/// One path of the tour: the yaw applied at its start and its segments in play order.
/// </summary>
[System.Serializable]
public class CameraPaths
{
    public Vector3 initPlayerRotation;
    public NoOfPath[] noOfPath;
}

/// <summary>
/// One segment. Only the first segment's StartPoint is used, as the path start; EndPoint is the
/// local move target; AngleOfTurn is the absolute yaw after the move; PathDelay and AngleDelay are
/// durations in seconds, each followed by one more second of waiting.
/// </summary>
[System.Serializable]
public class NoOfPath
{
    public Vector3 StartPoint;
    public Vector3 EndPoint;
    public float AngleOfTurn;
    public float PathDelay;
    public float AngleDelay;
}
