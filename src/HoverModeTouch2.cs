/*
 * Shows a building one floor at a time. The click handlers record the chosen view in three static
 * flags, reset the orbit camera's panning, fade out an opaque fader and apply that view's
 * Orbit_Box_CamSettings. Every frame, Update reads the flags to decide which wall and ceiling caps
 * are shown. Because the flags are static, every instance and any other reader share one choice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;


public class HoverModeTouch2 : MonoBehaviour
{
    /// <summary>
    /// ClickOnGroundFloor, ClickOnFirstFloor and ClickOnDefault each set exactly one of these three
    /// to true. If several were true, Update would honour exterior first, then first floor, then
    /// ground floor.
    /// </summary>
    public static bool clickOnExterior;
    public static bool clickOnFirstFloor;
    public static bool clickOnGroungFloor;
    public GameObject wallCapFirstFloor;
    public GameObject wallCapGroundFloor;

    public GameObject ceilingCapFirstFloor;
    public GameObject ceilingCapGroundFloor;


    public GameObject orbitCam;

    public GameObject GroundFloorSetting2;
    public GameObject FirstFloorCamSetting3;
    public GameObject defaultCamSetting;



    public Image fader;
    private float FadeValue = 1;
    // Start is called before the first frame update
    void Start()
    {
        ClickOnFirstFloor();
    }

    /// <summary>
    /// On the first enable this runs before Start, so ClickOnFirstFloor runs twice, and the second
    /// call's StopAllCoroutines cancels the first fade.
    /// </summary>
    private void OnEnable()
    {
        ClickOnFirstFloor();
        wallCapFirstFloor.SetActive(true);
        // With the first-floor flag set, Update turns this ground-floor wall cap off again on the
        // next frame.
        wallCapGroundFloor.SetActive(true);
        ceilingCapFirstFloor.SetActive(false);
        ceilingCapGroundFloor.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so cap states set elsewhere are overwritten while any flag is true.
        // With all three flags false, nothing changes.
        if (clickOnExterior)
        {
            ceilingCapFirstFloor.SetActive(true);
            ceilingCapGroundFloor.SetActive(true);
            wallCapFirstFloor.SetActive(false);
            wallCapGroundFloor.SetActive(false);
        }
        else if (clickOnFirstFloor)
        {
            ceilingCapFirstFloor.SetActive(false);
            ceilingCapGroundFloor.SetActive(false);
            wallCapFirstFloor.SetActive(true);
            wallCapGroundFloor.SetActive(false);

        }
        else if (clickOnGroungFloor)
        {
            ceilingCapFirstFloor.SetActive(false);
            ceilingCapGroundFloor.SetActive(false);
            wallCapFirstFloor.SetActive(false);
            wallCapGroundFloor.SetActive(true);

        }

    }

    /// <summary>
    /// Leaves the three flags and the camera settings as they are, so the caps stay on the previous
    /// view and only the panning and fade are reset.
    /// </summary>
    public void ClickOnBasement()
    {
        orbitCam.GetComponent<Orbit_Box>().itsPanningOffset = new Vector3(0, 0, 0);

        fader.SetTransparency(1f);
        fader.gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(FadeIn(fader));
    }
    public void ClickOnGroundFloor()
    {
 
        clickOnGroungFloor = true;
        clickOnFirstFloor = false;
        clickOnExterior = false;
        orbitCam.GetComponent<Orbit_Box>().itsPanningOffset = new Vector3(0, 0, 0);


        fader.SetTransparency(1f);
        fader.gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(FadeIn(fader));
        GroundFloorSetting2.GetComponent<Orbit_Box_CamSettings>().Apply();




    }
    public void ClickOnFirstFloor()
    {
  
        clickOnGroungFloor = false;
        clickOnFirstFloor = true;
        clickOnExterior = false;
        orbitCam.GetComponent<Orbit_Box>().itsPanningOffset = new Vector3(0, 0, 0);


        fader.SetTransparency(1f);
        fader.gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(FadeIn(fader));
        FirstFloorCamSetting3.GetComponent<Orbit_Box_CamSettings>().Apply();

    }
    public void ClickOnDefault()
    {
        clickOnGroungFloor = false;
        clickOnFirstFloor = false;
        clickOnExterior = true;
        orbitCam.GetComponent<Orbit_Box>().itsPanningOffset = new Vector3(0, 0, 0);

        fader.SetTransparency(1f);
        fader.gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(FadeIn(fader));
        defaultCamSetting.GetComponent<Orbit_Box_CamSettings>().Apply();
    }

    private IEnumerator FadeIn(Image img)
    {
        // Fading Effect towards black used on canvas
        // Each click stops the fade before it and starts this one from 1, so only one fade runs.
        FadeValue = 1;
        while (FadeValue > 0.01f)
        {
            // Drops about 0.67 per second, so from 1 it passes 0.01 after about 1.49 seconds,
            // roughly 90 frames at 60 fps.
            FadeValue -= Time.deltaTime / 1.5f;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        fader.gameObject.SetActive(false);
        FadeValue = 1;
    }
}
