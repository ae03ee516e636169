/*
 * Drives a settings panel that saves a walk speed and a sensitivity multiplier in PlayerPrefs and
 * applies them to a joystick, a first-person controller and four touch sensitivities of an orbit
 * camera. Start reads the camera's base sensitivities once, saves them under their own keys, and
 * scales them by the saved multiplier. SaveSettings and LoadDefaultSettings later multiply those
 * stored bases again, so repeated saves do not compound. OpenCloseSettings opens and closes the
 * panel with a fade of FaderImg and hides touch orbiting and joysticks while it is open. The
 * static isSettingsOn and the isCouroutineRunning flag gate each toggle, and the fly-text
 * coroutines close the panel after a save or reset.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.Characters.FirstPerson;
public class LayoutSettings : MonoBehaviour 
{
	#region Declaration
    /// <summary>
    /// Set to 1 when the panel is marked open and back to 0 when closing finishes.
    /// </summary>
    private int state = 0;
    /// <summary>
    /// Its alpha fades between 0 and 0.7, and it blocks raycasts only while the panel is open.
    /// </summary>
    public Image FaderImg;
	[Header("Settings")]
    public GameObject SettingsPanel; 
	public GameObject SettingsParent; 
	[Header("Miscellaneous Objects")]
    public GameObject orbitCam; 
	public GameObject orbitTouch;
    public GameObject walkLeftJoystick;
    public GameObject leftJoystick;
	public GameObject rightJoystick;
    public FirstPersonController fpc;
	[Header("Sliders")]
	public Slider walkSpeedSlider;
    public Slider sensitivitySlider;
	[Header("Fly Text")]
    public GameObject flyTextSave;
	public GameObject flyTextDefault;
    /// <summary>
    /// Walk speed saved when no value exists yet and applied by LoadDefaultSettings.
    /// </summary>
    private float defaultWalkSpeedValue = 1.5f;
    /// <summary>
    /// Default multiplier; 1 leaves each stored base sensitivity unchanged.
    /// </summary>
    private float defaultHoverSensitivity = 1f;
    /// <summary>
    /// Bases for horizontal and vertical rotation and for left-right and forward-backward panning;
    /// each is multiplied by the saved sensitivity.
    /// </summary>
    private float rotHValue;
    private float rotYValue;
    private float panLRValue;
    private float panFBValue;
    /// <summary>
    /// Resting local positions of the two fly texts; each tween adds 275 on y and its coroutine
    /// subtracts 275 again.
    /// </summary>
    private Vector3 flySavePosition;
    private Vector3 flyDefaultPosition;
    /// <summary>
    /// Sphere colliders found in the scene, refilled by OnEnable and by every Update, and walked by
    /// SetAllCollidersStatus.
    /// </summary>
    private SphereCollider[] col;
    /// <summary>
    /// True only during AddDelay's 0.5 s closing wait; it blocks the opening branch and the
    /// fly-text auto-close.
    /// </summary>
    private bool isCouroutineRunning;
    /// <summary>
    /// Static, so it is shared by all instances and visible to other classes; it stays true until
    /// AddDelay finishes closing.
    /// </summary>
    public static bool isSettingsOn = false;
	#endregion

    #region Main Functions

    private void Start()
    {
        // Resting positions are read before any tween moves the texts.
        flySavePosition = flyTextSave.transform.localPosition;
        flyDefaultPosition = flyTextDefault.transform.localPosition;
        // Store default Value
        rotHValue = orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity;
        rotYValue = orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity;
        panLRValue = orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity;
        panFBValue = orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity;
        // Load Default Value 
        if (PlayerPrefs.HasKey("rotHValue")) { rotHValue = PlayerPrefs.GetFloat("rotHValue"); }
        else { PlayerPrefs.SetFloat("rotHValue", rotHValue); }

        // A base is written only when its key is missing, and later runs load it from PlayerPrefs,
        // so a scaled camera value is never saved as a base. For example, base 2 with a saved
        // multiplier of 1.5 gives 3 on every launch.
        if (PlayerPrefs.HasKey("rotYValue")) { rotYValue = PlayerPrefs.GetFloat("rotYValue"); }
        else { PlayerPrefs.SetFloat("rotYValue", rotYValue); }

        if (PlayerPrefs.HasKey("panLRValue")) { panLRValue = PlayerPrefs.GetFloat("panLRValue"); }
        else { PlayerPrefs.SetFloat("panLRValue", panLRValue); }

        if (PlayerPrefs.HasKey("panFBValue")) { panFBValue = PlayerPrefs.GetFloat("panFBValue"); }
        else { PlayerPrefs.SetFloat("panFBValue", panFBValue); }

        // The panel is active only while Start gives its sliders the saved values, and line-end
        // deactivation closes it again before the first frame.
        SettingsPanel.SetActive(true);

        if (PlayerPrefs.HasKey("VolumeKey"))
        {
        }


        // Load Walk Speed Value

        if (PlayerPrefs.HasKey("LayoutWalkSpeedKey"))
        {
            // One saved value feeds the slider, the joystick's vertical axis speed and the
            // controller's walk speed.
            walkSpeedSlider.value = PlayerPrefs.GetFloat("LayoutWalkSpeedKey");
            walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed = PlayerPrefs.GetFloat("LayoutWalkSpeedKey");
            fpc.m_WalkSpeed = PlayerPrefs.GetFloat("LayoutWalkSpeedKey");
        }
        else
        {
            // With no saved speed only the default is stored; the slider, joystick and controller
            // keep their inspector values for this run.
            PlayerPrefs.SetFloat("LayoutWalkSpeedKey", defaultWalkSpeedValue);
        }

        // Load Sensitivity Value
        if (PlayerPrefs.HasKey("LayoutSensitivityKey"))
        {
            // Each sensitivity becomes the saved multiplier times its base; with no saved
            // multiplier the camera keeps its bases.
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("LayoutSensitivityKey") * rotHValue;
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("LayoutSensitivityKey") * rotYValue;
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("LayoutSensitivityKey") * panLRValue;
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("LayoutSensitivityKey") * panFBValue;
        }

        SettingsPanel.SetActive(false);
    }
    private void Update()
    {
        // The array is rebuilt every frame, so sphere colliders created later are also covered by
        // SetAllCollidersStatus.
        col = FindObjectsOfType(typeof(SphereCollider)) as SphereCollider[];
    }
    private void OnEnable()
    {
        // OnEnable runs before Start and the first Update, and SetAllCollidersStatus below walks
        // this array, so it is filled here as well.
        col = FindObjectsOfType(typeof(SphereCollider)) as SphereCollider[];

        if (PlayerPrefs.HasKey("VolumeKey"))
        {
        }

        if (PlayerPrefs.HasKey("LayoutWalkSpeedKey"))
        {
            // Sliders are set to the saved values each time this object is enabled.
            walkSpeedSlider.value = PlayerPrefs.GetFloat("LayoutWalkSpeedKey");
        }

        if (PlayerPrefs.HasKey("LayoutSensitivityKey"))
        {
            sensitivitySlider.value = PlayerPrefs.GetFloat("LayoutSensitivityKey");
        }

        // Touch orbiting and the left joystick are switched off, and passing false turns the
        // cached sphere colliders on.
        orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
        leftJoystick.SetActive(false);
        SetAllCollidersStatus(false);
    }
    #endregion

    #region Others
    /// <summary>
    /// The argument is inverted: true disables every cached sphere collider and false enables them,
    /// so opening the panel turns them off.
    /// </summary>
    public void SetAllCollidersStatus(bool activeStatus)
    {
        foreach (var c in col)
        {
            c.enabled = !activeStatus;
        }
    }

    /// <summary>
    /// Both slider values are saved first and then applied. Walk speed goes straight to the
    /// joystick and the controller, and each sensitivity is the slider value times its stored base.
    /// For example, slider 2 and a stored rotHValue of 0.5 set horizontal rotation to 1.
    /// </summary>
    public void SaveSettings()
    {
        PlayerPrefs.SetFloat("LayoutWalkSpeedKey", walkSpeedSlider.value);
        PlayerPrefs.SetFloat("LayoutSensitivityKey", sensitivitySlider.value);

        if (PlayerPrefs.HasKey("VolumeKey"))
        {
        }

        // Both keys were written just above, so these checks pass.
        if (PlayerPrefs.HasKey("LayoutWalkSpeedKey"))
        {
			walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed = PlayerPrefs.GetFloat("LayoutWalkSpeedKey");
            fpc.m_WalkSpeed = PlayerPrefs.GetFloat("LayoutWalkSpeedKey");
            Debug.Log(walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed);
        }
        Debug.Log(PlayerPrefs.GetFloat("LayoutSensitivityKey"));

        if (PlayerPrefs.HasKey("LayoutSensitivityKey"))
        {
			orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("rotHValue");
			orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("rotYValue");
			orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("panLRValue");
			orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("panFBValue");
        }
        // Our Tween
        flyTextSave.transform.localScale = new Vector3(1, 1, 1);
        // The text rises 275 local units, and FlySaveTransform lowers the stored position by the
        // same amount once it finishes.
        flySavePosition.y += 275f;
        iTween.MoveTo(flyTextSave, iTween.Hash("position", flySavePosition, "isLocal", true, "time", 0.5, "easeType", "easeInOutExpo"));
        StartCoroutine(FlySaveTransform());
    }

    /// <summary>
    /// Applies the default walk speed and a multiplier of 1, so each camera sensitivity equals its
    /// stored base, then puts the defaults into both sliders and the saved keys.
    /// </summary>
    public void LoadDefaultSettings()
    {
        walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed = defaultWalkSpeedValue;
        fpc.m_WalkSpeed = defaultWalkSpeedValue;

        // Each base is applied only if its key exists; Start writes all four, so after Start these
        // checks pass.
        if (PlayerPrefs.HasKey("rotHValue"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("rotHValue") * defaultHoverSensitivity;
        }
        if (PlayerPrefs.HasKey("rotYValue"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("rotYValue") * defaultHoverSensitivity;
        }
        if (PlayerPrefs.HasKey("panLRValue"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("panLRValue") * defaultHoverSensitivity;
        }
        if (PlayerPrefs.HasKey("panFBValue"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("panFBValue") * defaultHoverSensitivity;
        }

        walkSpeedSlider.value = defaultWalkSpeedValue;
        sensitivitySlider.value = defaultHoverSensitivity;
        PlayerPrefs.SetFloat("LayoutWalkSpeedKey", walkSpeedSlider.value);
        PlayerPrefs.SetFloat("LayoutSensitivityKey", sensitivitySlider.value);

        flyTextDefault.transform.localScale = new Vector3(1, 1, 1);
        flyDefaultPosition.y += 275f;
        iTween.MoveTo(flyTextDefault, iTween.Hash("position", flyDefaultPosition, "isLocal", true, "time", 0.5, "easeType", "easeInOutExpo"));
        StartCoroutine(FlyDefaultTransform());
    }
    #endregion

    #region Coroutine
    /// <summary>
    /// Holds the text 1 s, shrinks it over 0.2 s and waits 0.5 s. It then parks the text at rest
    /// with zero scale and calls OpenCloseSettings to close the panel, if it is open and not closing.
    /// </summary>
    IEnumerator FlySaveTransform()
    {
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(flyTextSave, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.2, "easeType", "easeInOutExpo"));

        yield return new WaitForSeconds(0.5f);

        // Removes the 275 lift, so the next save starts from the resting position.
        flySavePosition.y -= 275f;
        flyTextSave.transform.localPosition = flySavePosition;
        flyTextSave.transform.localScale = new Vector3(0f, 0f, 0f);

        if (isSettingsOn && !isCouroutineRunning) OpenCloseSettings();
    }
    /// <summary>
    /// Mirrors FlySaveTransform for the reset text and undoes the lift added by
    /// LoadDefaultSettings.
    /// </summary>
    IEnumerator FlyDefaultTransform()
    {
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(flyTextDefault, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.2, "easeType", "easeInOutExpo"));

        yield return new WaitForSeconds(0.5f);

        flyDefaultPosition.y -= 275f;
        flyTextDefault.transform.localPosition = flyDefaultPosition;
        flyTextDefault.transform.localScale = new Vector3(0f, 0f, 0f);

        if (isSettingsOn && !isCouroutineRunning) OpenCloseSettings();
    }
    /// <summary>
    /// Opens when the panel is closed and no close is pending; otherwise, while isSettingsOn is
    /// true, it closes. Opening sets isSettingsOn through MarkSettingsOn, and closing clears it
    /// only after AddDelay's 0.5 s.
    /// </summary>
    public void OpenCloseSettings()
    {
        if (!isSettingsOn && !isCouroutineRunning)
        {
            SetAllCollidersStatus(true);
            orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
            leftJoystick.SetActive(false);
            rightJoystick.SetActive(false);
            SettingsPanel.SetActive(true);
            StartCoroutine(FadeOut(FaderImg));
            // With raycastTarget on, the fader image catches pointer events, so UI beneath it gets
            // no clicks while the panel is open.
            FaderImg.raycastTarget = true;
            FaderImg.raycastTarget = true;
            StartCoroutine(MarkSettingsOn());
        }
        else if (isSettingsOn)
        {
            SetAllCollidersStatus(false);
            orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = true;

            // The joysticks return only on Android, or on standalone when touch input is on;
            // otherwise they stay hidden.
            if (SwitchPlatform.android)
            {
                leftJoystick.SetActive(true);
                rightJoystick.SetActive(true);
            }
            else if (SwitchPlatform.standAlone && HomeScene.isTouch)
            {
                leftJoystick.SetActive(true);
                rightJoystick.SetActive(true);
            }

            // Runs the 0.7-to-0 fade that reverses FadeOut while AddDelay waits.
            StartCoroutine(FadeIn(FaderImg));
            FaderImg.raycastTarget = false;
            FaderImg.raycastTarget = false;
            StartCoroutine(AddDelay());
        }
    }
    /// <summary>
    /// Raises alpha from 0 at 1/0.4 per second until it reaches 0.7, which takes about 0.28 s; the
    /// last frame can overshoot 0.7 a little.
    /// </summary>
    IEnumerator FadeOut(Image img)
    {
        float FadeValue = 0f;
        SettingsParent.SetActive(true);
        while (FadeValue < 0.7f)
        {
            FadeValue += Time.deltaTime / 0.4f;
            img.SetTransparency(FadeValue);
            yield return 0;
        }
    }

    /// <summary>
    /// Everything before the first yield runs inside StartCoroutine, so isSettingsOn is already
    /// true when OpenCloseSettings returns.
    /// </summary>
    IEnumerator MarkSettingsOn()
    {
        isSettingsOn = true;
        state = 1;
        yield return 0;
    }

    /// <summary>
    /// SettingsParent is hidden at once, and alpha then falls from 0.7 at the same rate, about 0.28
    /// s; the last step can end slightly below 0.
    /// </summary>
    IEnumerator FadeIn(Image img)
    {
        float FadeValue = 0.7f;
        SettingsParent.SetActive(false);
        while (FadeValue > 0f)
        {
            FadeValue -= Time.deltaTime / 0.4f;
            img.SetTransparency(FadeValue);
            yield return 0;
        }
        yield return 0;
    }

    /// <summary>
    /// Keeps the panel active for 0.5 s while the fade runs, then hides it and clears both flags.
    /// </summary>
    IEnumerator AddDelay()
    {
        isCouroutineRunning = true;
        yield return new WaitForSeconds(0.5f);
        SettingsPanel.SetActive(false);
        isSettingsOn = false;
        state = 0;
        isCouroutineRunning = false;
    }
    #endregion
}
