/*
 * Runs the menu and panel UI across the app's scenes. On start it shows the disclaimer, splash and
 * input-mode prompt. Each frame it picks the home buttons and logo from SwitchScene.currName.
 * Public handlers open one content panel at a time: they hide every other panel and replay a
 * half-second fader, and most also toggle the slide-out menu through MenuSlideOpen. The menu's
 * open state is the static isMenuPanelOpen, which only the delayIn and delayOut coroutines change,
 * 0.4 s after a slide starts. The static VirtualHotspot and noPanelIsOpen tell other code whether
 * a panel or the menu is up, and AllGoDefault resets all of it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DentedPixel;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// The scene must hold objects tagged "HomeUI" and "LogoParent", and "UIRoot" where the scene-list
/// branches run, because FindGameObjectWithTag returns null otherwise and the following transform
/// access throws.
/// </summary>
public class HomeScene : MonoBehaviour
{

    /// <summary>
    /// Shared by every running FadeIn coroutine as its current alpha; FadeIn puts it back to 1 when
    /// it finishes, so the next fade starts fully opaque.
    /// </summary>
    float FadeValue = 1;
    public GameObject homeButton;
    public GameObject homeButton1;
    public GameObject menuIcon;

    [System.Serializable]
    public class InteractivePanels
    {
        public GameObject interactivePanelParent;
        public GameObject interactivePanelDistance;
    }
    public GameObject UIController;
    public GameObject locationimage;
    public GameObject locationimage2;
    public GameObject Menupanel;
    public Image fader;
    public GameObject MenuButtonOpen;
    public GameObject MenuButtonClose;
    public static GameObject logoParent;
    public GameObject interactiveOptions;
    public GameObject interactivePanelInterior;
    public GameObject galleryOptions;
    public GameObject galleryPanelInterior;
    public GameObject galleryPanelExterior;
    public GameObject floorPlanPanel;
    public GameObject amenitiesPanel;
    public GameObject videoPanel;
    public GameObject aboutUsPanel;
    public GameObject locationPanel;
    public GameObject locationPanel2;
    public GameObject contactusPanel;
    public GameObject ModeSelection;
    public GameObject Disclaimer;
    public GameObject touchModeDisclaimer;
    public GameObject Splash;
    /// <summary>
    /// Seconds since this component started updating; once it passes 2 the splash is hidden on
    /// every later frame, and it is never reset.
    /// </summary>
    float timer = 0;

    /// <summary>
    /// Static flags outlive this instance and scene loads, so their last values carry over until
    /// some code writes them again.
    /// </summary>
    public static bool isHomeUIOpen;
    public static bool isMenuPanelOpen;
    /// <summary>
    /// These two are written only when SwitchPlatform.standAlone is true; otherwise they keep
    /// whatever value they last had.
    /// </summary>
    public static bool isTouch;
    public static bool isKeyBoardMouse;

    public GameObject agreeCheckmark;
    public GameObject disagreeCheckmark;

    int amenitiesCounter;
    int disclaimerInt = 1;
    public GameObject HomeInstructionPage;
    public GameObject QuitPanel;
    public GameObject logo;

    /// <summary>
    /// True after AllGoDefault or when the menu closes, false once a panel opens; it gates whether
    /// UIRoot is scaled back to full size.
    /// </summary>
    public static bool noPanelIsOpen;
    bool specialMenu;

    // Start is called before the first frame update
    void Start()
    {
        // currName is set before anything reads it, so Update in this frame already treats the
        // scene as "Home".
        SwitchScene.currName = "Home";
        // Restores the HomeUI root to unit scale in case an earlier scene left it shrunk.
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(1, 1, 1);
        // PlayerPrefs.GetInt returns 0 when the key is absent, so on a first launch the disclaimer
        // shows until OnValueChanged stores 1.
        if (PlayerPrefs.GetInt("FirstTime") == 1)
        {
            Disclaimer.SetActive(false);
        }
        else
        {
            Disclaimer.SetActive(true);
        }

        amenitiesCounter = 0;
        // Kept in a static field so other code can reach the logo parent without its own tag
        // lookup.
        logoParent = GameObject.FindGameObjectWithTag("LogoParent");
        isMenuPanelOpen = false;
        Splash.SetActive(true);

        // ModeSelectionEnabled is static and survives scene loads, so after touch mode has been
        // chosen once the prompt stays hidden for the rest of the session.
        if (!ModeSelectionEnabled)
        {
            ModeSelection.SetActive(true);
        }
        else
        {
            ModeSelection.SetActive(false);
        }
    }

    public static int instructionPagesClosed;
    /// <summary>
    /// Both this and NextInstruction increment the same static counter, so it counts instruction
    /// pages closed by either path, across scene loads.
    /// </summary>
    public void DisableInstruction()
    {
        instructionPagesClosed++;
        HomeInstructionPage.SetActive(false);
    }

    /// <summary>
    /// The isTrue argument is ignored, so any change of the toggle, on or off, accepts the
    /// disclaimer and persists that choice.
    /// </summary>
    public void OnValueChanged(bool isTrue)
    {
        // At speed 7 the checkmark grows from 0 to 1 well inside the one-second delay in
        // WaitAndHideDisclaimer, so the tick is visible before the disclaimer hides.
        iTween.ScaleTo(agreeCheckmark, iTween.Hash("scale", new Vector3(1, 1, 1), "speed", 7, "easetype", "linear"));
        // Writing 1 here is what makes Start skip the disclaimer on later launches.
        PlayerPrefs.SetInt("FirstTime", 1);
        StartCoroutine(WaitAndHideDisclaimer());
    }

    /// <summary>
    /// Nothing is written to PlayerPrefs on this path, so the disclaimer appears again the next
    /// time Start runs.
    /// </summary>
    public void OnValueChanged2(bool isTrue)
    {
        iTween.ScaleTo(disagreeCheckmark, iTween.Hash("scale", new Vector3(1, 1, 1), "speed", 7, "easetype", "linear"));
        StartCoroutine(WaitAndQuit());
    }

    public void CloseQuitPanel()
    {
        // Scaling to zero hides the quit panel without deactivating it, so the Escape check in
        // Update can scale it back up.
        iTween.ScaleTo(QuitPanel, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7, "easetype", "linear"));
    }
    public void OnClose()
    {
        // Application.Quit has no effect in the editor, only in a built player.
        Application.Quit();
    }

    /// <summary>
    /// Waits one second so the checkmark tween can be seen, then deactivates the disclaimer; the
    /// trailing yield only adds one more frame before the coroutine ends.
    /// </summary>
    IEnumerator WaitAndHideDisclaimer()
    {
        yield return new WaitForSeconds(1f);
        Disclaimer.SetActive(false);
        yield return null;
    }
    /// <summary>
    /// Same one-second delay as WaitAndHideDisclaimer, so the tick shows before the application
    /// quits.
    /// </summary>
    IEnumerator WaitAndQuit()
    {
        yield return new WaitForSeconds(1f);
        Application.Quit();
        yield return null;
    }

    /// <summary>
    /// Runs every frame and sets button, logo and splash visibility again from the current scene
    /// name, so anything other code changes in these objects is overwritten on the next frame.
    /// </summary>
    void Update()
    {
        // The branches are tested in order: "Home" and "Gemini_CRM" hide both buttons, "Exterior"
        // shows only homeButton1, CRMUI.fromCRM shows homeButton1 in any other scene, and every
        // remaining scene shows only homeButton.
        if (SwitchScene.currName == "Home" || SwitchScene.currName == "Gemini_CRM")
        {
            homeButton.SetActive(false);
            homeButton1.SetActive(false);
        }
        else if (SwitchScene.currName == "Exterior")
        {
            homeButton.SetActive(false);
            homeButton1.SetActive(true);
        }
        else if (CRMUI.fromCRM == true)
        {
            homeButton.SetActive(false);
            homeButton1.SetActive(true);
        }
        else 
        {
            homeButton.SetActive(true);
            homeButton1.SetActive(false);
        }

        // The logo is active only in the scenes named in this list, and any name missing from it
        // hides the logo. The same list is repeated in most methods below, so adding a scene means
        // updating every copy.
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A"  || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            logo.SetActive(true);
        }
        else
        {
            logo.SetActive(false);
        }

        // Set every frame so the device screen does not dim or sleep while the app is idle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Mode selection is hidden here only once the choice is made, so the screen that Start shows
        // stays up until then.
        if(SwitchScene.currName == "Home")
        {
            // In the Home scene the instruction page is forced off every frame, so
            // DisableInstruction and NextInstruction only matter in other scenes.
            HomeInstructionPage.SetActive(false);
            if (ModeSelectionEnabled)
            {
                ModeSelection.SetActive(false);
            }
        }

        // More than one loaded scene means another scene was loaded on top of this one, which is
        // what isHomeUIOpen reports.
        if (SceneManager.sceneCount > 1)
        {
            isHomeUIOpen = true;
        }
        else
        {
            isHomeUIOpen = false;
        }

        timer += Time.deltaTime;
        if(timer > 2f)
        {
            Splash.SetActive(false);
        }

        // GetKey is true for every frame the key is held, so the scale-up tween is restarted each
        // frame until Escape is released; CloseQuitPanel scales the panel back to zero.
        if (Input.GetKey(KeyCode.Escape))
        {
            iTween.ScaleTo(QuitPanel, iTween.Hash("scale", new Vector3(1, 1, 1), "speed", 7, "easetype", "linear"));
        }

    }

    /// <summary>
    /// Starts true, is cleared whenever a panel or the menu opens, and is set again by
    /// AllGoDefault, CloseMenuFromCRM and the close branch of MenuSlideOpen.
    /// </summary>
    public static bool VirtualHotspot = true;

    /// <summary>
    /// Only OnTouchSelected sets this, and nothing in this class clears it, so it stays true for
    /// the rest of the process.
    /// </summary>
    public static bool ModeSelectionEnabled = false;
    public void OnTouchSelected()
    {
        ModeSelectionEnabled = true;
        ModeSelection.SetActive(false);
        if (SwitchPlatform.standAlone)
        {
            isTouch = true;
            isKeyBoardMouse = false;
        }
    }
    /// <summary>
    /// Unlike OnTouchSelected this leaves ModeSelectionEnabled false, so when Start runs again the
    /// mode prompt is shown again.
    /// </summary>
    public void OnKeyboardMouseSelected()
    {
        ModeSelection.SetActive(false);
        if (SwitchPlatform.standAlone)
        {
            isTouch = false;
            isKeyBoardMouse = true;
        }
    }

    int counter = 0;
    /// <summary>
    /// The button that invokes this must be the current EventSystem selection. Its parent, the
    /// instruction page, is what gets hidden. If nothing is selected, the call throws.
    /// </summary>
    public void NextInstruction()
    {
        // If currentSelectedGameObject is null the next line throws, and the counter has already
        // been incremented.
        instructionPagesClosed++;
        EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// AllGoDefault may itself call MenuSlideOpen when specialMenu is false. The explicit slide to
    /// x = -1280 and delayOut afterwards make sure the menu ends up closed and the open button
    /// visible.
    /// </summary>
    public void CloseMenuFromCRM()
    {
        VirtualHotspot = true;
        AllGoDefault();
        Debug.Log(isMenuPanelOpen);
        MenuButtonOpen.SetActive(true);
        MenuButtonClose.SetActive(false);
        iTween.MoveTo(Menupanel, iTween.Hash("position", new Vector3(-1280, 0, 0), "time", 0.4, "islocal", true, "easeType", "easeInOutExpo"));
        StartCoroutine(delayOut());
    }

    /// <summary>
    /// Toggles the menu. isMenuPanelOpen changes only in delayIn or delayOut, 0.4 s later, so a
    /// single call runs only one of the two branches below. A second call before the slide ends
    /// runs the same branch again.
    /// </summary>
    public void MenuSlideOpen()
    {
        if (isMenuPanelOpen == false)
        {
            // In the listed scenes UIRoot is shrunk to zero while the menu is open, so that UI is
            // hidden behind it.
            if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
            {
                GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
            }
            // Cleared as soon as the slide starts, while isMenuPanelOpen becomes true only when
            // delayIn finishes.
            VirtualHotspot = false;
            Debug.Log(isMenuPanelOpen);
            // x = 0 is the open position and x = -1280 the closed one; the 0.4 s tween matches the
            // 0.4 s wait in delayIn and delayOut, so the flag flips as the slide ends.
            iTween.MoveTo(Menupanel, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.4, "islocal", true, "easeType", "easeInOutExpo"));             
            MenuButtonOpen.SetActive(false);
            StartCoroutine(delayIn());
        }
        if (isMenuPanelOpen == true)
        {
            // Because the flag is set just before the scene-list check, the inner test always
            // passes and UIRoot is restored on every close in the listed scenes. Callers that open
            // a panel set noPanelIsOpen and VirtualHotspot false again after this returns.
            noPanelIsOpen = true;
            if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
           SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
            {
                if (noPanelIsOpen == true)
                {
                    GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(1, 1, 1);

                    VirtualHotspot = true;
                }
            }
            Debug.Log(isMenuPanelOpen);
            iTween.MoveTo(Menupanel, iTween.Hash("position", new Vector3(-1280, 0, 0), "time", 0.4, "islocal", true, "easeType", "easeInOutExpo"));
            MenuButtonClose.SetActive(false);
            StartCoroutine(delayOut());
        }
    }

    /// <summary>
    /// Shows the close button only when the slide-in has finished, so it cannot be pressed during
    /// the tween.
    /// </summary>
    IEnumerator delayIn()
    {
        yield return new WaitForSeconds(0.4f);
        isMenuPanelOpen = true;
        MenuButtonClose.SetActive(true);
    }

    /// <summary>
    /// Mirrors delayIn: the open button comes back and the menu counts as closed only 0.4 s after
    /// the slide-out starts.
    /// </summary>
    IEnumerator delayOut()
    {
        yield return new WaitForSeconds(0.4f);
        MenuButtonOpen.SetActive(true);
        isMenuPanelOpen = false;
    }

    /// <summary>
    /// Lowers alpha by deltaTime / 0.5 each frame, so it goes from 1 to below 0.01 in about half a
    /// second. At 60 fps each step is about 0.033, roughly 30 frames. Two fades running at once
    /// both subtract from FadeValue, so together they finish sooner. The fade ends by deactivating
    /// fader, whatever image was passed in.
    /// </summary>
    IEnumerator FadeIn(Image img)
    {
        while (FadeValue > 0.01f)
        {
            FadeValue -= Time.deltaTime / 0.5f;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        fader.gameObject.SetActive(false);
        FadeValue = 1;
    }

    /// <summary>
    /// The shared pattern for the panel openers: close the floor plan, toggle the menu, replay the
    /// fader from opaque, show one panel and hide the rest, then mark a panel open. The flags are
    /// written after MenuSlideOpen so they override what its close branch set.
    /// </summary>
    public void OpenIneractiveOptions()
    {
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClick();
        specialMenu = false;
        MenuSlideOpen();
        // Alpha must be 1 before activation so the first visible frame is opaque; FadeIn then
        // fades it out.
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(true);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        // floorPlanPanel is also hidden earlier in the list; this second call does not change the
        // result.
        floorPlanPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the interior panel without calling MenuSlideOpen, so the menu stays where it is. In
    /// the listed scenes UIRoot is shrunk directly.
    /// </summary>
    public void OpenInteractiveInteriorPanel()
    {
        // Tints the menu icon with the colour the other panel openers use; BackFromGallery,
        // BackFromInteriorPanel and AllGoDefault set it back to white.
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        }
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(true);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
    }
    
    /// <summary>
    /// Setting specialMenu stops the next AllGoDefault call from toggling the menu.
    /// </summary>
    public void NewScene()
    {
        specialMenu = true;
    }

    /// <summary>
    /// Opens the interactive options without sliding the menu and marks specialMenu, so a later
    /// AllGoDefault leaves the menu alone. Its scene list also includes "Gemini_CRM", where UIRoot
    /// is shrunk too.
    /// </summary>
    public void OpenIneractiveOptions2()
    {
        specialMenu = true;
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "Gemini_CRM" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        }
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(true);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);
    }

    /// <summary>
    /// Same steps as OpenIneractiveOptions, but only the gallery options panel is left active.
    /// </summary>
    public void OpenGalleryOptions()
    {
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClick();
        specialMenu = false;
        MenuSlideOpen();
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(true);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);
    }

    /// <summary>
    /// Opens the exterior gallery directly, without the menu toggle, and shrinks UIRoot in the
    /// listed scenes so the gallery is not covered.
    /// </summary>
    public void OpenExteriorGallery()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        specialMenu = false;
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
           SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        }
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(true);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
    }

    /// <summary>
    /// Interior counterpart of OpenExteriorGallery: same steps, with only galleryPanelInterior left
    /// active.
    /// </summary>
    public void OpenInteriorGallery()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        specialMenu = false;
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        }
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(true);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
    }

    /// <summary>
    /// Returns from either gallery to the gallery options: both gallery panels close, options
    /// reopen, and the icon goes back to white. The other panels are not touched.
    /// </summary>
    public void BackFromGallery()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        }
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        galleryOptions.SetActive(true);
        noPanelIsOpen = false;
        VirtualHotspot = false;
    }

    /// <summary>
    /// Returns from the interior panel to the interactive options, with the same UIRoot and flag
    /// handling as BackFromGallery.
    /// </summary>
    public void BackFromInteriorPanel()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        }
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactivePanelInterior.SetActive(false);
        interactiveOptions.SetActive(true);
        noPanelIsOpen = false;
        VirtualHotspot = false;
    }

    /// <summary>
    /// Unlike the openers below, this calls only GalleryEnableDisableScript.AllGalleryClose, not a
    /// FloorPlanningScript close method, because the floor plan is the panel being shown.
    /// </summary>
    public void OpenFloorPanel()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        UIController.transform.GetComponent<GalleryEnableDisableScript>().AllGalleryClose();

        specialMenu = false;
        MenuSlideOpen();
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(true);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
    }

    /// <summary>
    /// Before toggling the menu, closes the floor-plan view through OnCloseClickForHomeScene and
    /// all galleries through AllGalleryClose. Then it shows only the amenities panel. Video,
    /// about-us, second-location and contact-us follow the same steps.
    /// </summary>
    public void OpenAmenitesPanel()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClickForHomeScene();
        UIController.transform.GetComponent<GalleryEnableDisableScript>().AllGalleryClose();
        specialMenu = false;
        MenuSlideOpen();
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(true);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);
    }

    public void OpenVideoPanel()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClickForHomeScene();
        UIController.transform.GetComponent<GalleryEnableDisableScript>().AllGalleryClose();
        specialMenu = false;
        MenuSlideOpen();
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(true);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);

    }

    public void OpenAboutUsPage()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClickForHomeScene();
        UIController.transform.GetComponent<GalleryEnableDisableScript>().AllGalleryClose();
        specialMenu = false;
        MenuSlideOpen();
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(true);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);

    }

    /// <summary>
    /// Unlike its siblings this neither toggles the menu nor tints the icon, so an open menu stays
    /// open; it also sets locationimage to scale 2 each time it opens.
    /// </summary>
    public void OpenLocationPage()
    {
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClickForHomeScene();
        UIController.transform.GetComponent<GalleryEnableDisableScript>().AllGalleryClose();
        locationimage.gameObject.transform.localScale = new Vector3(2, 2, 2);
        specialMenu = false;
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        locationPanel.SetActive(true);
        locationPanel2.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);
    }

    public void OpenLocationPage2()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClickForHomeScene();
        UIController.transform.GetComponent<GalleryEnableDisableScript>().AllGalleryClose();
        specialMenu = false;
        MenuSlideOpen();
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        locationPanel.SetActive(false);
        locationPanel2.SetActive(true);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);
    }

    /// <summary>
    /// Hands a fixed link to Application.OpenURL, which passes it to the platform's default
    /// handler; nothing in this class changes.
    /// </summary>
    public void OnGoogleMapLocationClick()
    {
        Application.OpenURL("https://goo.gl/maps/bpxJx659tMz");
    }

    public void OpenContactUsPanel()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClickForHomeScene();
        UIController.transform.GetComponent<GalleryEnableDisableScript>().AllGalleryClose();
        specialMenu = false;
        MenuSlideOpen();
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(true);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel2.SetActive(false);
        locationPanel.SetActive(false);
        noPanelIsOpen = false;
        VirtualHotspot = false;
        floorPlanPanel.SetActive(false);

    }

    /// <summary>
    /// Puts every panel away, restores the flags to "nothing open" and replays the fader. The menu
    /// is toggled only when specialMenu is false, which the panel openers guarantee and
    /// OpenIneractiveOptions2 and NewScene prevent.
    /// </summary>
    public void AllGoDefault()
    {
        // Icon and home-button images are reset to white only in the Home scene; elsewhere they
        // keep their tint.
        if (SwitchScene.currName == "Home")
        {
            menuIcon.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" ||
            SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" ||
            SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
            SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert"
            || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert"
            || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            // noPanelIsOpen still holds its value from before this call here, so UIRoot is
            // restored only if no panel was open; the flag is set true further down.
            if (noPanelIsOpen == true)
            {
                GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(1, 1, 1);
            }
        }
        if (specialMenu == false)
        {
            MenuSlideOpen();
        }
        fader.SetTransparency(1);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        interactiveOptions.SetActive(false);
        aboutUsPanel.SetActive(false);
        contactusPanel.SetActive(false);
        floorPlanPanel.SetActive(false);
        galleryOptions.SetActive(false);
        galleryPanelInterior.SetActive(false);
        galleryPanelExterior.SetActive(false);
        videoPanel.SetActive(false);
        amenitiesPanel.SetActive(false);
        interactivePanelInterior.SetActive(false);
        locationPanel.SetActive(false);
        locationPanel2.SetActive(false);
        // Setting these last means a MenuSlideOpen call above cannot leave them in another state.
        VirtualHotspot = true;
        noPanelIsOpen = true;
        floorPlanPanel.SetActive(false);
    }

    /// <summary>
    /// In the listed scenes, including "Gemini_CRM", currName is set to "Home" before
    /// "LoadingScene" loads, so code reading it during the load already sees "Home". In any other
    /// scene the UI is reset in place.
    /// </summary>
    public void HomeButton()
    {
        UIController.transform.GetComponent<FloorPlanningScript>().OnCloseClickForHomeScene();
        if (SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" ||
            SwitchScene.currName == "1BHK_1B_C" || SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" ||
            SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" || SwitchScene.currName == "3BHK_3B_B" ||
            SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" ||
           SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" ||
           SwitchScene.currName == "2BHK_2B_A_Invert"|| SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" ||
           SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert" || SwitchScene.currName == "Studio_ST_B_Invert" ||
            SwitchScene.currName == "Gemini_CRM" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            SwitchScene.currName = "Home";
            SceneManager.LoadScene("LoadingScene");
        }
        else
        {
            AllGoDefault();
            // Forces the menu to its closed position and buttons right away; a delayIn or delayOut
            // started by AllGoDefault can still change isMenuPanelOpen and the buttons 0.4 s
            // later.
            iTween.MoveTo(Menupanel, iTween.Hash("position", new Vector3(-1280, 0, 0), "time", 0.4, "islocal", true, "easeType", "easeInOutExpo"));
            MenuButtonClose.SetActive(false);
            MenuButtonOpen.SetActive(true);
        }
    }

    public void DisclamerDisagree()
    {
        // Hides the touch-mode disclaimer first, then AllGoDefault resets the panels, flags and
        // fader.
        touchModeDisclaimer.SetActive(false);
        AllGoDefault();
    }

    /// <summary>
    /// Moves relative to where the object is now. For example, localPosition.x = 100 with
    /// panelDistance = -1280 tweens to x = -1180 over 0.5 s. A call during a running tween offsets
    /// from the partly moved position.
    /// </summary>
    public void ITweenPanelMoveX(GameObject obj, float panelDistance)
    {
        Vector3 pos = obj.transform.localPosition;
        pos.x += panelDistance;
        iTween.MoveTo(obj, iTween.Hash("position", pos, "time", 0.5, "islocal", true, "easeType", "easeInOutExpo"));
    }
    /// <summary>
    /// Same as ITweenPanelMoveX on the local y axis.
    /// </summary>
    public void ITweenPanelMoveY(GameObject obj, float panelDistance)
    {
        Vector3 pos = obj.transform.localPosition;
        pos.y += panelDistance;
        iTween.MoveTo(obj, iTween.Hash("position", pos, "time", 0.5, "islocal", true, "easeType", "easeInOutExpo"));
    }
}
