/*
 * Runs the virtual tour: a top-down orbit view with hotspots, where a hotspot opens a render view
 * and VirtualTourBack returns to the top view. State is shared through static fields: other
 * scripts set Index and isClicked, and Update opens that render on the next frame. Each enable
 * restores the top view. The first enable also shows an instruction canvas, which
 * ClickHoverInstruction dismisses either from a button or after SetTimer's 15 seconds. GoToRender
 * and VirtualTourBack toggle the same caps, buttons and cameras in opposite directions, so a
 * change to one usually needs the mirror change in the other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VirtualTourModeTouch : MonoBehaviour
{
    [Header("Vitual Tour Objects")]
    public Transform gyroTopView;
    public Transform virtualTourCameraAndroid;
    public Transform virtualTourCameraStandAlone;
    public Transform defaultTarget;
    public GameObject hotspotsParent;
    public GameObject virtualTourCanvas;
    /// <summary>
    /// Chooses how a render is shown. When true, the camera moves to the hotspot's target in the
    /// model; when false, a material is swapped onto the sphere or onto the tagged camera's skybox.
    /// </summary>
    public bool isUsingFbxToRender;
    [Header("Miscellaneous Objects")]
    public GameObject WallCapFirstFloor;
    public GameObject WallCapGroundFloor;
    public GameObject CeilingCapFirstFloor;
    public GameObject CeilingCapGroundFloor;
    public GameObject Views;
    public GameObject FixedAssets;
    public Image fader;
    [Header("Miscellaneous Buttons")]
    public GameObject InteractiveButtonAndroid;
    public GameObject SettingsButtonAndroid;
    public GameObject BackButtonAndroid;
    public GameObject virtualToWalk;
    public GameObject GoBacktoWalk;
    public GameObject sphere;
    /// <summary>
    /// Indexed by floor group in Start; Floor28 and Floor29 read index 6, so seven entries are
    /// needed for those floors.
    /// </summary>
    public Material[] skyBoxView;

    [Header("Hotspot Details")]
    public VTRenders[] Renders;
    private float FadeValue = 1;

    /// <summary>
    /// Written by other scripts before they set isClicked; VirtualTourToWalkMode writes the walk
    /// index plus one.
    /// </summary>
    public static int Index;
    public static bool isVirtualTourCanvasOpen;
    public static bool isClicked = false;
    /// <summary>
    /// Static, so it outlives disables of this component. Only the first OnEnable sees 0 and then
    /// raises it to 1, so later enables skip the instruction canvas.
    /// </summary>
    public static int virtualTourCounter;
    [HideInInspector] public GameObject homeSceneButtonParent;

    /// <summary>
    /// onTimer is raised by SetTimer; isGoClicked is set once the instruction is dismissed and
    /// keeps the timer path from dismissing it again.
    /// </summary>
    private bool onTimer, isGoClicked;

    /// <summary>
    /// True from GoToRender until VirtualTourBack or the next OnEnable; Update uses it to keep
    /// hotspots hidden while a render is shown.
    /// </summary>
    public bool isRenderOn;
    private bool isRotationOn;
    private bool isRotationControl;
    private Collider[] col;
    public bool isReplicatingTouch;
    private Vector3 tempTargetRotationValue;

    /// <summary>
    /// Picks the render camera's skybox by floor: four floors per material up to Floor27, then
    /// Floor28 and Floor29 share index 6. For example, "Floor9" gives skyBoxView[1]. Any other
    /// floor string leaves the camera's material unchanged.
    /// </summary>
    void Start()
    {
        if (CRMUI.floorNumber == "Floor4" || CRMUI.floorNumber == "Floor5" || CRMUI.floorNumber == "Floor6" || CRMUI.floorNumber == "Floor7")
        {
           
            Debug.Log("5th floor view enable");
            virtualTourCameraAndroid.GetComponent<Skybox>().material = skyBoxView[0];
        }
        else if(CRMUI.floorNumber == "Floor8" || CRMUI.floorNumber == "Floor9" || CRMUI.floorNumber == "Floor10" || CRMUI.floorNumber == "Floor11")
        {
            virtualTourCameraAndroid.GetComponent<Skybox>().material = skyBoxView[1];
        }
        else if (CRMUI.floorNumber == "Floor12" || CRMUI.floorNumber == "Floor13" || CRMUI.floorNumber == "Floor14" || CRMUI.floorNumber == "Floor15")
        {
            virtualTourCameraAndroid.GetComponent<Skybox>().material = skyBoxView[2];
        }
        else if (CRMUI.floorNumber == "Floor16" || CRMUI.floorNumber == "Floor17" || CRMUI.floorNumber == "Floor18" || CRMUI.floorNumber == "Floor19")
        {
            virtualTourCameraAndroid.GetComponent<Skybox>().material = skyBoxView[3];
        }
        else if (CRMUI.floorNumber == "Floor20" || CRMUI.floorNumber == "Floor21" || CRMUI.floorNumber == "Floor22" || CRMUI.floorNumber == "Floor23")
        {
            virtualTourCameraAndroid.GetComponent<Skybox>().material = skyBoxView[4];
        }
        else if (CRMUI.floorNumber == "Floor24" || CRMUI.floorNumber == "Floor25" || CRMUI.floorNumber == "Floor26" || CRMUI.floorNumber == "Floor27")
        {
            virtualTourCameraAndroid.GetComponent<Skybox>().material = skyBoxView[5];
        }
        else if (CRMUI.floorNumber == "Floor28" || CRMUI.floorNumber == "Floor29")
        {
            virtualTourCameraAndroid.GetComponent<Skybox>().material = skyBoxView[6];
        }
    }

    void Update()
    {
        // Polled each frame so scripts without a reference can open a render; the flag is cleared
        // after one use.
        if (isClicked)
        {
            GoToRender(Index);
            isClicked = false;
        }

        // Auto-dismisses after the 15 s timer, unless the instruction was already dismissed.
        if (onTimer && !isGoClicked)
        {
            ClickHoverInstruction();
            onTimer = false;
        }

        // While HomeScene.VirtualHotspot is true, hotspots show in the top view but keep the state
        // GoToRender gave them during a render; when it is false they are hidden in both views.
        if(HomeScene.VirtualHotspot && !isRenderOn)
        {
            hotspotsParent.SetActive(true);
        }
        else if(!HomeScene.VirtualHotspot)
        {
            hotspotsParent.SetActive(false);
        }

    }

    private void OnEnable()
    {
        // For these layouts, the top view's pan offset and zoom return to their start values each
        // time the tour is entered; VirtualTourBack repeats the same reset.
        if (SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" || SwitchScene.currName == "1BHK_1B_A\'"
           || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B"
            || SwitchScene.currName == "1BHK_1B_A_Invert" || SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A\'_Invert"
          || SwitchScene.currName == "2BHK_2B_A_Invert" || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert" || SwitchScene.currName == "Studio_ST_B_Invert"
              || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            gyroTopView.GetComponent<Orbit_Box>().itsPanningOffset = Vector3.zero;
            gyroTopView.GetComponent<Orbit_Box>().SetZoom(gyroTopView.GetComponent<Orbit_Box>().GetZoomStartValue());


        }

        GoBacktoWalk.SetActive(false);
        isRenderOn = false;
        isRotationControl = false;
        isRotationOn = false;
        col = FindObjectsOfType(typeof(Collider)) as Collider[];
        // First entry: shows the instruction canvas and starts the 15 s timer, keeping the
        // interactive and settings buttons hidden until ClickHoverInstruction shows them.
        if (virtualTourCounter == 0)
        {
            
            isVirtualTourCanvasOpen = true;
            virtualTourCanvas.SetActive(true);
            StartCoroutine("SetTimer");
            // The render camera is parked at the top view's position and hidden; on standalone the
            // orbit target is moved instead.
            if (SwitchPlatform.android)
            {
                virtualTourCameraAndroid.position = gyroTopView.position;
                virtualTourCameraAndroid.gameObject.SetActive(false);
            }
            else if (SwitchPlatform.standAlone)
            {
                defaultTarget.position = gyroTopView.position;
                virtualTourCameraStandAlone.gameObject.SetActive(false);
            }
            gyroTopView.gameObject.SetActive(true);
            hotspotsParent.SetActive(true);
            InteractiveButtonAndroid.SetActive(false);
            SettingsButtonAndroid.SetActive(false);
            WallCapFirstFloor.SetActive(true);
            WallCapGroundFloor.SetActive(true);
            CeilingCapFirstFloor.SetActive(false);
            CeilingCapGroundFloor.SetActive(false);
            Views.SetActive(false);
            virtualTourCounter++;
        }
        else
        {

            // Later entries skip the instruction, fade in from a full fader and show the buttons
            // at once.
            fader.SetTransparency(1);
            fader.gameObject.SetActive(true);
            StartCoroutine(FadeIn(fader));
            if (SwitchPlatform.android)
            {
                virtualTourCameraAndroid.position = gyroTopView.position;
                virtualTourCameraAndroid.gameObject.SetActive(false);
            }
            else if (SwitchPlatform.standAlone)
            {
                defaultTarget.position = gyroTopView.position;
                virtualTourCameraStandAlone.gameObject.SetActive(false);
            }
            gyroTopView.gameObject.SetActive(true);
            hotspotsParent.SetActive(true);
            WallCapFirstFloor.SetActive(true);
            WallCapGroundFloor.SetActive(true);
            CeilingCapFirstFloor.SetActive(false);
            CeilingCapGroundFloor.SetActive(false);
            Views.SetActive(false);
            InteractiveButtonAndroid.SetActive(true);
            SettingsButtonAndroid.SetActive(true);
        }
    }

    /// <summary>
    /// Dismisses the instruction: stops the pending timer, fades the scene in, scales the canvas to
    /// zero and hides it, then shows the buttons. Called from the button, from Update after the
    /// timer, and by VirtualTourToWalkMode before it opens a render.
    /// </summary>
    public void ClickHoverInstruction()
    {
        isGoClicked = true;
        StopCoroutine("SetTimer");
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        isVirtualTourCanvasOpen = false;
        virtualTourCanvas.transform.localScale = new Vector3(0, 0, 0);
        virtualTourCanvas.SetActive(false);
        InteractiveButtonAndroid.SetActive(true);
        SettingsButtonAndroid.SetActive(true);
    }

    /// <summary>
    /// Switches from the top view to render index, which must be a valid index into Renders. The
    /// rotation flags are cleared and the top view hidden before the current platform's camera is
    /// shown and turned to the entry's start angles.
    /// </summary>
    public void GoToRender(int index)
    {
        isRenderOn = true;
        isRotationControl = false;
        isRotationOn = false;
        gyroTopView.gameObject.SetActive(false);
       
        virtualTourCameraAndroid.gameObject.SetActive(true);
        sphere.SetActive(true);
        if (SwitchPlatform.android)
        {
            
            virtualTourCameraAndroid.gameObject.SetActive(true);
            virtualTourCameraAndroid.gameObject.GetComponent<Orbit_Box>().SetRotationHorizontal(Renders[index].horizontalStartValue);
            Debug.Log("renders rotation " );
            virtualTourCameraAndroid.gameObject.GetComponent<Orbit_Box>().SetRotationVertical(Renders[index].verticalStartValue);
        }
        else if (SwitchPlatform.standAlone)
        {
            virtualTourCameraStandAlone.gameObject.SetActive(true);
            virtualTourCameraStandAlone.gameObject.GetComponent<Orbit_Box>().SetRotationHorizontal(Renders[index].horizontalStartValue);
            virtualTourCameraStandAlone.gameObject.GetComponent<Orbit_Box>().SetRotationVertical(Renders[index].verticalStartValue);
        }

        // Model path: the camera (on standalone, its orbit target) moves to the hotspot's target,
        // and the wall caps give way to the ceiling caps and Views.
        if (isUsingFbxToRender)
        {
            virtualTourCameraAndroid.position = Renders[index].target.position;
            if (SwitchPlatform.android)
            {
                virtualTourCameraAndroid.position = Renders[index].target.position;
                Debug.Log(virtualTourCameraAndroid.position);
            }
            else if(SwitchPlatform.standAlone)
            {
                defaultTarget.position = Renders[index].target.position;
                Debug.Log(virtualTourCameraStandAlone.position);
            }
            WallCapFirstFloor.SetActive(false);
            WallCapGroundFloor.SetActive(false);
            CeilingCapFirstFloor.SetActive(true);
            CeilingCapGroundFloor.SetActive(true);
            Views.SetActive(true);
        }
        else
        {
            // Material path: the Exterior scene puts the render on the skybox of the object tagged
            // VirtualTourCamera, and every other scene puts it on the sphere.
            if (SwitchScene.currName == "Exterior")
            {
                GameObject.FindGameObjectWithTag("VirtualTourCamera").GetComponent<Skybox>().material = Renders[index].skyBoxRender;
            }
            else
            {
                sphere.GetComponent<Renderer>().material = Renders[index].skyBoxRender;
            }

            FixedAssets.SetActive(false);
        }

        GoBacktoWalk.SetActive(true);
        hotspotsParent.SetActive(false);
        // When the tour was entered from walk mode, the back button is replaced by the button that
        // returns to walk mode.
        if (WalkModeToVirtualMode.backButtonAndroidFromWalk)
        {
            BackButtonAndroid.SetActive(false);
            virtualToWalk.SetActive(true);
        }
        else
        {
            BackButtonAndroid.SetActive(true);
            virtualToWalk.SetActive(false);
        }
        InteractiveButtonAndroid.SetActive(true);
        SettingsButtonAndroid.SetActive(false);
    }
    
    /// <summary>
    /// Undoes GoToRender and restores the top view. StopAllCoroutines also ends a running fade and
    /// a pending SetTimer; a stopped FadeIn never hides the fader, so the fader is hidden here
    /// directly.
    /// </summary>
    public void VirtualTourBack()
    {
        if (SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" || SwitchScene.currName == "1BHK_1B_A\'"
            || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B"
            || SwitchScene.currName == "1BHK_1B_A_Invert" || SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A\'_Invert"
          || SwitchScene.currName == "2BHK_2B_A_Invert" || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert" || SwitchScene.currName == "Studio_ST_B_Invert"
              || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            gyroTopView.GetComponent<Orbit_Box>().itsPanningOffset = Vector3.zero;
            gyroTopView.GetComponent<Orbit_Box>().SetZoom(gyroTopView.GetComponent<Orbit_Box>().GetZoomStartValue());
        }

        sphere.SetActive(false);
        isRenderOn = false;
        isRotationControl = false;
        isRotationOn = false;
        fader.gameObject.SetActive(false);
        StopAllCoroutines();
        virtualTourCameraStandAlone.gameObject.SetActive(false);
        virtualTourCameraAndroid.gameObject.SetActive(false);
        // Model path: the camera and the standalone target both return to the top view's position,
        // and the caps and Views are reset. The material path only shows FixedAssets again.
        if (isUsingFbxToRender)
        {
            virtualTourCameraAndroid.position = gyroTopView.position;
            defaultTarget.position = gyroTopView.position;
            Debug.Log(virtualTourCameraAndroid.position);
            Debug.Log(virtualTourCameraStandAlone.position);
            WallCapFirstFloor.SetActive(true);
            WallCapGroundFloor.SetActive(true);
            CeilingCapFirstFloor.SetActive(false);
            CeilingCapGroundFloor.SetActive(false);
            Views.SetActive(false);
        }
        else
        {
            FixedAssets.SetActive(true);
        }
        GoBacktoWalk.SetActive(false);
        hotspotsParent.SetActive(true);
        BackButtonAndroid.SetActive(false);
        InteractiveButtonAndroid.SetActive(true);
        SettingsButtonAndroid.SetActive(true);
        gyroTopView.gameObject.SetActive(true);
    }

    /// <summary>
    /// FadeValue drops by 1/1.5 per second, so alpha goes from 1 to 0.01 in about 1.5 s, roughly 90
    /// frames at 60 fps. It is set to 1 when a fade starts, so a fade cut short leaves no partial value.
    /// </summary>
    IEnumerator FadeIn(Image img)
    {
        FadeValue = 1;
        while (FadeValue > 0.01f)
        {
            FadeValue -= Time.deltaTime / 1.5f;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        // Hides the fader once it is almost fully transparent.
        fader.gameObject.SetActive(false);
        FadeValue = 1;
    }
    /// <summary>
    /// Started by name in OnEnable so that StopCoroutine("SetTimer") can cancel it; after 15 s it
    /// raises onTimer for Update.
    /// </summary>
    IEnumerator SetTimer()
    {
        yield return new WaitForSeconds(15);
        onTimer = true;
    }
}

/// <summary>
/// Per-hotspot settings, serializable so each Renders entry can be filled in the Inspector. The
/// start values go to Orbit_Box's SetRotationHorizontal and SetRotationVertical.
/// </summary>
[System.Serializable]
public class VTRenders
{
    public GameObject Hotspot;
    public Transform target;
    public Material skyBoxRender;
    public float horizontalStartValue;
    public float verticalStartValue;
}
