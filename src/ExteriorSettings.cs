/*
 * Runs a settings panel for volume, walk speed and camera sensitivity, and keeps the values in
 * PlayerPrefs. Start records the orbit camera's base touch sensitivities once, then applies saved
 * values. The sensitivity slider multiplies those base values, and the walk-speed value times 1.5
 * becomes the joystick speed. OpenCloseSettings switches the panel: opening fades two overlays in
 * and turns off orbit touch, the joysticks and sphere colliders, and closing reverses this. Update
 * rescans sphere colliders every frame and drives audio volume live from the slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExteriorSettings : MonoBehaviour
{
    private int state;

    public Image FaderImg;
    public Image FaderImg2;

    [Header("Settings")]

    public GameObject SettingsPanel;
    /// <summary>
    /// Static, so other code can see whether the panel is open; it is set on open and cleared only
    /// by AddDelay after a close.
    /// </summary>
    public static bool isSettingsOn=false;

    public GameObject SettingsParent;

    [Header("Miscellaneous Objects")]
    public GameObject orbitCam;
    public GameObject orbitTouch;
    public GameObject walkLeftJoystick;

    public AudioSource audioVolume;

    //Joystick Settings
    public GameObject leftJoystick;
    public GameObject rightJoystick;

    [Header("Sliders")]
    public Slider volumeSlider;
    public Slider walkSpeedSlider;
    public Slider sensitivitySlider;

    /// <summary>
    /// Defaults used on first run and by LoadDefaultSettings; the walk speed default becomes 2.25
    /// on the joystick after the 1.5 factor.
    /// </summary>
    private float defaultVolumeValue = 0.5f;
    private float defaultWalkSpeedValue = 1.5f;
    private float defaultHoverSensitivity = 1f;

    /// <summary>
    /// Base sensitivities that the slider scales; for example, base 2 with slider 1.5 gives 3.
    /// </summary>
    private float rotHValueExt;
    private float rotYValueExt;
    private float panLRValueExt;
    private float panFBValueExt;

    /// <summary>
    /// Snapshot of the sphere colliders in the scene, refreshed in OnEnable and every Update;
    /// SetAllCollidersStatus works on the latest snapshot.
    /// </summary>
    SphereCollider[] col;

    /// <summary>
    /// True during AddDelay's half second after a close, which blocks reopening until the panel is
    /// fully hidden.
    /// </summary>
    private bool isCouroutineRunning = false;

    private void Start()
    {
        // Read from Orbit_Box before any slider scaling is applied, so on first run the stored
        // base is the camera's unscaled value.
        rotHValueExt  = orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity;
        rotYValueExt  = orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity;
        panLRValueExt = orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity; 
        panFBValueExt = orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity;

        // Once a base is stored, the stored value wins on every later start, even if Orbit_Box's
        // own value has changed.
        if (PlayerPrefs.HasKey("rotHValueExt"))
        {
            rotHValueExt = PlayerPrefs.GetFloat("rotHValueExt");
        }
        else
        {
            PlayerPrefs.SetFloat("rotHValueExt", rotHValueExt);
        }

        if (PlayerPrefs.HasKey("rotYValueExt"))
        {
            rotYValueExt = PlayerPrefs.GetFloat("rotYValueExt");
        }
        else
        {
            PlayerPrefs.SetFloat("rotYValueExt", rotYValueExt);
        }

        if (PlayerPrefs.HasKey("panLRValueExt"))
        {
            panLRValueExt = PlayerPrefs.GetFloat("panLRValueExt");
        }
        else
        {
            PlayerPrefs.SetFloat("panLRValueExt", panLRValueExt);
        }

        if (PlayerPrefs.HasKey("panFBValueExt"))
        {
            panFBValueExt = PlayerPrefs.GetFloat("panFBValueExt");
        }
        else
        {
            PlayerPrefs.SetFloat("panFBValueExt", panFBValueExt);
        }

        SettingsPanel.SetActive(true);

        if (PlayerPrefs.HasKey("VolumeKey"))
        {
            volumeSlider.value = PlayerPrefs.GetFloat("VolumeKey");
        }
        else
        {
            PlayerPrefs.SetFloat("VolumeKey", defaultVolumeValue);
        }

        if (PlayerPrefs.HasKey("ExteriorWalkSpeedKey"))
        {
            walkSpeedSlider.value = PlayerPrefs.GetFloat("ExteriorWalkSpeedKey");
            // Example: a stored walk speed of 2 gives a joystick speed of 3.
            walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed = PlayerPrefs.GetFloat("ExteriorWalkSpeedKey")*1.5f;
        }
        else
        {
            PlayerPrefs.SetFloat("ExteriorWalkSpeedKey", defaultWalkSpeedValue);
        }

        if (PlayerPrefs.HasKey("ExteriorSensitivityKey"))
        {
            sensitivitySlider.value = PlayerPrefs.GetFloat("ExteriorSensitivityKey");
            // Each axis becomes slider value times its stored base, so a slider value of 1
            // restores the base sensitivity.
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = sensitivitySlider.value * rotHValueExt;
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity = sensitivitySlider.value * rotYValueExt;
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = sensitivitySlider.value * panLRValueExt;
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity = sensitivitySlider.value * panFBValueExt;
        }
        else
        {
            PlayerPrefs.SetFloat("ExteriorSensitivityKey", defaultHoverSensitivity);
        }

        SettingsPanel.SetActive(false);
    }

    private void Update()
    {
        // FindObjectsOfType returns only active objects, so colliders created or activated later
        // are picked up on the next frame.
        col = FindObjectsOfType(typeof(SphereCollider)) as SphereCollider[];
        // Volume follows the slider live, even before SaveSettings writes it.
        audioVolume.volume = volumeSlider.value;


    }
    /// <summary>
    /// Resyncs the sliders from any saved values and disables orbit touch and both joysticks;
    /// passing false to SetAllCollidersStatus enables the colliders.
    /// </summary>
    private void OnEnable()
    {
        col = FindObjectsOfType(typeof(SphereCollider)) as SphereCollider[];

        if (PlayerPrefs.HasKey("VolumeKey"))
        {
            volumeSlider.value = PlayerPrefs.GetFloat("VolumeKey");
        }
        if (PlayerPrefs.HasKey("ExteriorWalkSpeedKey"))
        {
            walkSpeedSlider.value = PlayerPrefs.GetFloat("ExteriorWalkSpeedKey");
        }
        if (PlayerPrefs.HasKey("ExteriorSensitivityKey"))
        {
            sensitivitySlider.value = PlayerPrefs.GetFloat("ExteriorSensitivityKey");
        }

        orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
        leftJoystick.SetActive(false);
        rightJoystick.SetActive(false);

        SetAllCollidersStatus(false);
    }

    /// <summary>
    /// The flag is inverted: true disables every collider in the snapshot and false enables them,
    /// so colliders are off while the panel is open.
    /// </summary>
    public void SetAllCollidersStatus(bool activeStatus)
    {
        foreach (SphereCollider collider in col)
        {
            collider.enabled = !activeStatus;
        }
    }


    /// <summary>
    /// Writes all three slider values and applies them, scaling sensitivity by the stored base
    /// values rather than the fields. It then calls OpenCloseSettings, which closes the panel when
    /// it is open.
    /// </summary>
    public void SaveSettings()
    {
        PlayerPrefs.SetFloat("VolumeKey", volumeSlider.value);
        PlayerPrefs.SetFloat("ExteriorWalkSpeedKey", walkSpeedSlider.value);
        PlayerPrefs.SetFloat("ExteriorSensitivityKey", sensitivitySlider.value);

        if (PlayerPrefs.HasKey("VolumeKey"))
        {
            audioVolume.volume = PlayerPrefs.GetFloat("VolumeKey");

        }
        if (PlayerPrefs.HasKey("ExteriorWalkSpeedKey"))
        {
            walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed = PlayerPrefs.GetFloat("ExteriorWalkSpeedKey")*1.5f;
            Debug.Log(walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed);
        }
        if (PlayerPrefs.HasKey("ExteriorSensitivityKey"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("rotHValueExt");
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("rotYValueExt");
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("panLRValueExt");
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity = sensitivitySlider.value * PlayerPrefs.GetFloat("panFBValueExt");
        }

        OpenCloseSettings();
    }

    /// <summary>
    /// Applies defaults to the audio source, joystick, camera and sliders but writes nothing to
    /// PlayerPrefs, so the old saved values remain until SaveSettings runs. Sensitivity goes back
    /// to the stored base, which is a multiplier of 1.
    /// </summary>
    public void LoadDefaultSettings()
    {
        audioVolume.volume = defaultVolumeValue;
        walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed = defaultWalkSpeedValue*1.5f;

        if (PlayerPrefs.HasKey("rotHValueExt"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("rotHValueExt");
        }

        if (PlayerPrefs.HasKey("rotYValueExt"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("rotYValueExt");
        }

        if (PlayerPrefs.HasKey("panLRValueExt"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("panLRValueExt");
        }

        if (PlayerPrefs.HasKey("panFBValueExt"))
        {
            orbitCam.GetComponent<Orbit_Box>().itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity = PlayerPrefs.GetFloat("panFBValueExt");
        }

        volumeSlider.value = defaultVolumeValue;
        walkSpeedSlider.value = defaultWalkSpeedValue;
        sensitivitySlider.value = defaultHoverSensitivity;

        OpenCloseSettings();

    }

    public void OpenCloseSettings()
    {
        // Opening needs the panel closed and no close delay pending; a request during AddDelay's
        // half second does nothing.
        if (!isSettingsOn && !isCouroutineRunning)
        {
            SetAllCollidersStatus(true);
            orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
            leftJoystick.SetActive(false);
            rightJoystick.SetActive(false);
            SettingsPanel.SetActive(true);
            StartCoroutine(FadeOut(FaderImg));
            StartCoroutine(FadeOut(FaderImg2));
            // Making the overlays raycast targets lets them catch clicks meant for UI behind the
            // panel.
            FaderImg.raycastTarget = true;
            FaderImg2.raycastTarget = true;
            StartCoroutine(MarkSettingsOn());
            isSettingsOn = true;
            state = 1;

        }
        else if (isSettingsOn)
        {
            // Controls come back at once, but the panel stays visible and isSettingsOn stays true
            // until AddDelay finishes half a second later.
            SetAllCollidersStatus(false);
            orbitTouch.GetComponent<Orbit_Box_Touch>().enabled = true;
            leftJoystick.SetActive(true);
            rightJoystick.SetActive(true);
            StartCoroutine(AddDelay());
            StartCoroutine(FadeIn(FaderImg));
            StartCoroutine(FadeIn(FaderImg2));
            FaderImg.raycastTarget = false;
            FaderImg2.raycastTarget = false;
            StartCoroutine(AddDelay());

        }
    }

    /// <summary>
    /// Raises alpha from 0 by 2.5 per second until it passes 0.7, taking about 0.28 s; at 60 fps
    /// each step is about 0.042, so the last value can slightly exceed 0.7.
    /// </summary>
    IEnumerator FadeOut(Image img)
    {

        float FadeValue = 0;
        SettingsParent.SetActive(true);
        while (FadeValue < 0.7f)
        {
            FadeValue += Time.deltaTime / 0.4f;
            img.SetTransparency(FadeValue);
            yield return null;
        }

    }

    IEnumerator MarkSettingsOn()
    {
        isSettingsOn = true;
        state = 1;
        yield return null;
    }


    /// <summary>
    /// Hides SettingsParent at once, then lowers alpha from 0.7 at 2.5 per second until it reaches
    /// zero or just below, in about 0.28 s.
    /// </summary>
    IEnumerator FadeIn(Image img)
    {
        float FadeValue = 0.7f;
        SettingsParent.SetActive(false);
        while (FadeValue > 0)
        {

            FadeValue -= Time.deltaTime / 0.4f;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        yield return null;
    }
    /// <summary>
    /// After half a second it hides the panel and clears the open flags and the guard that
    /// OpenCloseSettings checks.
    /// </summary>
    IEnumerator AddDelay()
    {
        isCouroutineRunning = true;
        yield return new WaitForSeconds(.5f);
        SettingsPanel.SetActive(false);
        isSettingsOn = false;
        state = 0;
        isCouroutineRunning = false;
    }


}
