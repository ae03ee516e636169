/*
 * Resets an exterior orbit view each time its object is enabled: the map overlay closes, the
 * exterior slider shows, a full-screen fader fades out over about 1.5 seconds, and a default
 * camera setting is applied. Pointer enter and exit lock and unlock the orbit camera's rotation,
 * while OpenMap and CloseMap swap the map view with the normal buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ExteriorOrbitSetting : MonoBehaviour
{
    public GameObject exteriorSlider;
    public Image fader;
    /// <summary>
    /// Static, so every instance shares it; each default reset sets it back to false.
    /// </summary>
    public static bool podium = false;
    float FadeValue = 1f;
    public GameObject orbitCam;
    public GameObject locationButton;
    public GameObject defaultSetting;
    public GameObject BackButton;
    public GameObject TwoDMap;
    public GameObject crmButton;
    public GameObject interactiveButton;
    public GameObject googleMapButton;
    public GameObject testRawImage;
 
    void Start()
    {
    }

    void Update()
    {
   
    }

    public void OnPointerEnter()
    {
        Debug.Log("on pointer enter");
        // Both axes are switched off so the orbit camera does not turn while the pointer is over
        // this element; OnPointerExit turns them back on.
        orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsEnable = false;
        orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsEnable = false;
    }

    public void OnPointerExit()
    {
        Debug.Log("Pointer exit");
        orbitCam.GetComponent<Orbit_Box>().itsRotation.itsHorizontal.itsEnable = true;
        orbitCam.GetComponent<Orbit_Box>().itsRotation.itsVertical.itsEnable = true;
    }

    void OnEnable()
    {
        ApplyDefaultSetting();
    }

    public void OpenMap()
    {
        testRawImage.SetActive(true);
        googleMapButton.SetActive(true);
        crmButton.SetActive(false);
        interactiveButton.SetActive(false);
        locationButton.SetActive(false);
        TwoDMap.SetActive(true);
        BackButton.SetActive(true);

    }

    public void CloseMap()
    {
        testRawImage.SetActive(false);
        googleMapButton.SetActive(false);
        crmButton.SetActive(true);
        interactiveButton.SetActive(true);
        locationButton.SetActive(true);
        TwoDMap.SetActive(false);
        BackButton.SetActive(false);
    }

    public void ApplyDefaultSetting()
    {
        CloseMap();
        podium = false;
        exteriorSlider.SetActive(true);
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        // Stopping any running fade first keeps two FadeIn loops from lowering the shared
        // FadeValue at the same time.
        StopAllCoroutines();
        FadeValue = 1f;
        StartCoroutine(FadeIn(fader));
        defaultSetting.GetComponent<Orbit_Box_CamSettings>().Apply();
    }

    IEnumerator FadeIn(Image img)
    {
        while (FadeValue > 0.01f)
        {
            // Drops by 1/1.5 per second, so from 1 the loop ends after about 1.49 seconds; at 60
            // fps each step is about 0.011, or about 90 frames.
            FadeValue -= (Time.deltaTime / 1.5f);
            img.SetTransparency(FadeValue);
            yield return null;
        }
        fader.gameObject.SetActive(false);
        FadeValue = 1f;
    }
}
