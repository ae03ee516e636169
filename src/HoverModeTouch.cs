using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sets up the orbit view each time it is enabled: the first time it shows the instruction canvas
/// and auto-dismisses it, later times it fades in and resets the camera.
/// </summary>
public class HoverModeTouch : MonoBehaviour
{

    //-----------------------------------------------------------------------------------------
    #region 360mode public variables-------------------------------------------------------
    //-----------------------------------------------------------------------------------------
    [Header("360 Mode")] // Header for organization in inspector
    public GameObject OrbitCam; // Reference to the camera object
    public GameObject hoverModeCanvas; // Reference to the hover mode UI canvas
    public GameObject orbitTouch; // Reference to the touch input object

    public Slider exteriorSlider; // Slider for exterior controls
    public GameObject orbitCamTarget; // Target object for camera orbiting
    public GameObject fixedAssets; // Assets that remain fixed in the scene
    public GameObject wallCap; // Wall cap assets
    public GameObject ceilingCap; // Ceiling cap assets
    public GameObject views; // Views related to the assets

    public GameObject target; // Target object for interactions
    public Image fader; // UI image used for fading effects

    public float HorizontalStartValue; // Initial horizontal rotation value
    public float VerticalStartValue; // Initial vertical rotation value
    public Slider verticalSlider; // Slider for vertical control
    public Slider horizontalSlider; // Slider for horizontal control
    public Vector3 targetPosition1; // Predefined target position 1
    public Vector3 targetPosition2; // Predefined target position 2
    #endregion

    //-----------------------------------------------------------------------------------------
    #region Miscellaneous Buttons---- 
    //-----------------------------------------------------------------------------------------
    [Header("Miscellaneous Buttons")] // Header for organization in inspector
    public GameObject InteractiveButtonAndroid; // Button for interactive mode on Android
    public GameObject SettingsButtonAndroid; // Button for settings menu on Android
    public GameObject sliderCanvas; // Canvas containing sliders
    #endregion

    //-----------------------------------------------------------------------------------------
    #region  Private variables-------------------------------------------------------
    //-----------------------------------------------------------------------------------------
    private float FadeValue = 1f; // Fade effect value for UI elements
    private Vector3 initOrbitCamPosition; // Initial position of the orbit camera
    private bool onTimer; // Flag to indicate if a timer is active
    private bool isGoClicked; // Flag to indicate if the "Go" button is clicked
    #endregion
    //-----------------------------------------------------------------------------------------
    #region Book Keeping-------------------------------------------------------
    //-----------------------------------------------------------------------------------------
    [HideInInspector] public GameObject homeSceneButtonParent; // Hidden reference to the home scene button parent
    private GameObject homeCamera; // Reference to the home camera object
    public static int hoverCounter; // Counter for tracking hover events
    #endregion

    //-----------------------------------------------------------------------------------------
    #region UnityMethods-------------------------------------------------------
    //-----------------------------------------------------------------------------------------

    void Awake()
    {
        // stores the orbit camera's initial position before the first OnEnable, which runs before Start

        // Captured once, and reused by OnEnable to put the camera back where it started.
        initOrbitCamPosition = OrbitCam.transform.position;
    }

    void Start()
    {
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(1, 1, 1);
    }

    private void OnEnable()
    {
        //It makes  the default orbit to default mode. even after going into hover mode.
        // i.e switching scenes from panaromic to exterior or in vice-versa.
        exteriorSlider.value = 40;
        fixedAssets.SetActive(true);

        if (SwitchPlatform.standAlone)
        {
            if (HomeScene.isTouch)
            {

                target.transform.localPosition = targetPosition2;
            }
            else if (HomeScene.isKeyBoardMouse)
            {
                target.transform.localPosition = targetPosition1;
            }
        }

        wallCap.SetActive(true);
        ceilingCap.SetActive(false);
        views.SetActive(false);

        // hoverCounter is static, so the instructions show only on the first enable in the
        // process; every later enable goes through the reset branch.
        if (hoverCounter == 0)
        {
            hoverModeCanvas.SetActive(true);
            StartCoroutine(SetTimer());
            // Orbit touch stays off while the instructions are up, and is turned back on by
            // ClickHoverInstruction.
            orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
            if (SwitchScene.currName == "Exterior")
            {
                exteriorSlider.gameObject.SetActive(true);
            }
            InteractiveButtonAndroid.SetActive(false);
            SettingsButtonAndroid.SetActive(false);

            hoverCounter++;
        }
        else
        {
            fader.SetTransparency(1f);
            fader.gameObject.SetActive(true);
            StartCoroutine(FadeIn(fader));
            OrbitCam.transform.position = initOrbitCamPosition;
            OrbitCam.GetComponent<Orbit_Box>().itsPanningOffset = Vector3.zero;
            OrbitCam.GetComponent<Orbit_Box>().SetRotationHorizontal(HorizontalStartValue);
            OrbitCam.GetComponent<Orbit_Box>().SetRotationVertical(VerticalStartValue);
            OrbitCam.GetComponent<Orbit_Box>().SetZoom(OrbitCam.GetComponent<Orbit_Box>().GetZoomStartValue());
            // The canvas is scaled to zero and also deactivated, so it stays hidden even if
            // something else turns it back on.
            hoverModeCanvas.transform.localScale = new Vector3(0, 0, 0);
            hoverModeCanvas.SetActive(false);
            orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = true;

            if (SwitchScene.currName == "Exterior")
            {
                exteriorSlider.gameObject.SetActive(true);
            }
            InteractiveButtonAndroid.SetActive(true);
            SettingsButtonAndroid.SetActive(true);
        }

    }

    /// <summary>
    /// Either the Go button or the 15-second timer in Update calls this. isGoClicked stops the
    /// timer from dismissing the instructions a second time.
    /// </summary>
    public void ClickHoverInstruction()
    {
        sliderCanvas.SetActive(false);
        isGoClicked = true;
        fader.SetTransparency(1f);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        OrbitCam.GetComponent<Orbit_Box>().SetRotationHorizontal(HorizontalStartValue);

        hoverModeCanvas.transform.localScale = new Vector3(0, 0, 0);
        hoverModeCanvas.SetActive(false);
        orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = true;

        if (SwitchScene.currName == "Exterior")
        {
            exteriorSlider.gameObject.SetActive(true);
        }
        InteractiveButtonAndroid.SetActive(true);
        SettingsButtonAndroid.SetActive(true);
    }

 

    // Update is called once per frame
    void Update()
    {
        //Zoom Level off
        if (SwitchScene.currName == "Exterior")
        {
            // The exterior slider raises the pan height, so at 7 or below the minimum zoom limit
            // is kept higher at 55 instead of 50.
            if (exteriorSlider.value <= 7)
            {
                OrbitCam.GetComponent<Orbit_Box>().SetZoomMinLimit(55f);
            }
            else if (exteriorSlider.value > 7)
            {
                OrbitCam.GetComponent<Orbit_Box>().SetZoomMinLimit(50f);
            }
        }

        #region Unload
        // Runs every frame while loading is done, and asks Unity again to unload LoadingScene each
        // time.
        if (!LoadingScene.isLoading)
        {
            SceneManager.UnloadScene("LoadingScene");
        }

        if (SceneManager.GetActiveScene().name == "Exterior_Touch" )
        {
        }
        #endregion

        //timer for instructions
        if (onTimer && !isGoClicked)
        {

            //Automatically clicks "go" button after the timer
            ClickHoverInstruction();

            onTimer = false;
        }

        ///If Platform is hover mode, pan the camera target is standalone and Touch-----------
        if ((SwitchPlatform.standAlone && HomeScene.isTouch) || (SwitchPlatform.android && HomeScene.isTouch))
        {   
            // On touch, the sliders drive the panning offset, with vertical on Y and horizontal on
            // Z.
            OrbitCam.GetComponent<Orbit_Box>().itsPanningOffset = new Vector3(0, verticalSlider.value, horizontalSlider.value);
        }

        // This overrides the touch offset set just above whenever the exterior is showing, so the
        // sliders there have no effect.
        if(SwitchScene.currName == "Exterior")
        OrbitCam.GetComponent<Orbit_Box>().itsPanningOffset = new Vector3(0, exteriorSlider.value, 0);
    }
    #endregion
    //-----------------------------------------------------------------------------------------
    #region CoRoutines-------------------------------------------------------
    //-----------------------------------------------------------------------------------------
    private IEnumerator FadeIn(Image img)
    {
        // Fading Effect towards black used on canvas
        FadeValue = 1;
        while (FadeValue > 0.01f)
        {
            // FadeValue is shared, so the fade takes about 1.5 seconds from 1 down to 0.01.
            // Starting a second fade while one runs makes both drain it faster.
            FadeValue -= Time.deltaTime / 1.5f;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        // Deactivates the fader and resets it for the next fade; overlapping coroutines may
        // deactivate it early.
        fader.gameObject.SetActive(false);
        FadeValue = 1;
    }

    private IEnumerator SetTimer()
    {
        yield return new WaitForSeconds(15f);
        onTimer = true;
    }
    //-----------------------------------------------------------------------------------------
    #endregion

    public void OnGoogleMapLocationClick()
    {
        Application.OpenURL("https://goo.gl/maps/ExampleLocation1");
        Application.OpenURL(string.Empty);
    }
}
