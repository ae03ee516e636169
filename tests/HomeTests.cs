// J1-J4: the splash, the first-run disclaimer, the input mode choice and the home menu of HomeScene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the Home scene through StartHome, runs frames or seconds, and asserts on the
/// objects BuildHome made, reached through h.
/// </summary>
public class HomeTests : EngineTest
{
    /// <summary>
    /// Set by BuildHome each time Home loads, so after a reset and a new StartHome it refers to the
    /// new script.
    /// </summary>
    HomeScene h;

    /// <summary>The Home scene as its author lays it out: panels hidden, menu off-screen at x=-1280.</summary>
    void BuildHome()
    {
        Tagged("HomeUI");
        Tagged("LogoParent");
        h = Add<HomeScene>();
        Inspector.Fill(h.UIController.AddComponent<FloorPlanningScript>());
        Inspector.Fill(h.UIController.AddComponent<GalleryEnableDisableScript>());
        h.menuIcon.AddComponent<Image>();
        Child(h.homeButton, "icon").AddComponent<Image>();
        Child(h.homeButton1, "icon").AddComponent<Image>();
        // Every content panel starts hidden, so Shown() lists only what a step opened.
        foreach (GameObject p in Panels()) p.SetActive(false);
        // -1280 is the x the tests later expect the menu to slide back to.
        h.Menupanel.transform.localPosition = new Vector3(-1280, 0, 0);
        h.MenuButtonClose.SetActive(false);
        h.fader.gameObject.SetActive(false);
        // Scale zero for the quit panel and both checkmarks, so later asserts of Vector3.one show
        // they were scaled up.
        h.QuitPanel.transform.localScale = h.agreeCheckmark.transform.localScale = h.disagreeCheckmark.transform.localScale = Vector3.zero;
    }

    GameObject[] Panels() => new[] { h.interactiveOptions, h.interactivePanelInterior, h.galleryOptions, h.galleryPanelInterior,
        h.galleryPanelExterior, h.floorPlanPanel, h.amenitiesPanel, h.videoPanel, h.aboutUsPanel, h.locationPanel, h.locationPanel2, h.contactusPanel };

    GameObject[] Shown() => Panels().Where(p => p.activeSelf).ToArray();

    /// <summary>
    /// The builder is registered, then Home starts and one frame runs before the test reads
    /// anything. extra runs inside the builder, so its objects are made while Home loads.
    /// </summary>
    void StartHome(Action extra = null)
    {
        Engine.RegisterScene("Home", () => { BuildHome(); extra?.Invoke(); });
        Engine.Start("Home");
        Frames(1);
    }

    [Fact]
    public void J1_SplashToHome()
    {
        Go_To_Home g = null;
        Engine.RegisterScene("PreScene", () => g = Add<Go_To_Home>());
        Engine.Start("PreScene");
        // The asserts bracket two switches. At 2.9 s the first image is up and at 3.1 s image1 has
        // replaced it. At 5.9 s the scene is still PreScene and at 6.1 s it is Home.
        Seconds(2.9f);
        Assert.True(g.image.gameObject.activeSelf);
        Seconds(0.2f);
        Assert.False(g.image.gameObject.activeSelf);
        Assert.True(g.image1.gameObject.activeSelf);
        Seconds(2.8f);
        Assert.Equal("PreScene", SceneManager.GetActiveScene().name);
        Seconds(0.2f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J2_FirstRunDisclaimer()
    {
        StartHome();
        Assert.True(h.Disclaimer.activeSelf);
        // Disagreeing requests a quit between 0.9 s and 1.1 s after the click, shows the checkmark
        // at full scale and stores no FirstTime key.
        Click(h.disagreeCheckmark, () => h.OnValueChanged2(true));
        Seconds(0.9f);
        Assert.Equal(0, Application.QuitRequests);
        Seconds(0.2f);
        Assert.Equal(1, Application.QuitRequests);
        Assert.Equal(Vector3.one, h.disagreeCheckmark.transform.localScale);
        Assert.False(PlayerPrefs.HasKey("FirstTime"));

        Engine.Reset();     // a new start: prefs are read back from disk
        StartHome();
        Assert.True(h.Disclaimer.activeSelf);
        // Agreeing stores FirstTime=1 at once, yet the disclaimer stays until between 0.9 s and
        // 1.1 s.
        Click(h.agreeCheckmark, () => h.OnValueChanged(true));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Seconds(0.9f);
        Assert.True(h.Disclaimer.activeSelf);
        Seconds(0.2f);
        Assert.False(h.Disclaimer.activeSelf);
        Assert.Equal(Vector3.one, h.agreeCheckmark.transform.localScale);

        // On this third start FirstTime is on disk, so the disclaimer stays hidden.
        Engine.Reset();
        StartHome();
        Assert.False(h.Disclaimer.activeSelf);
    }

    [Fact]
    public void J3_InputModeChoice()
    {
        GameObject tourUI = null;
        Orbit_Box_Touch orbit = null;
        // Starts Home with SwitchPlatform set to one mode (isAndroid the opposite of isStandAlone)
        // and an inactive tourUI whose emulator child points at a separate orbit object.
        void Launch(bool standAlone)
        {
            StartHome(() =>
            {
                SwitchPlatform sp = Add<SwitchPlatform>();
                sp.isStandAlone = standAlone;
                sp.isAndroid = !standAlone;
                tourUI = new GameObject("tourUI");
                tourUI.SetActive(false);
                orbit = new GameObject("orbit").AddComponent<Orbit_Box_Touch>();
                Child(tourUI, "emulator").AddComponent<touchEmulator>().orbitboxTouch = orbit.gameObject;
            });
        }
        // Turns tourUI on and off so its emulator child is enabled once, then reads whether mouse
        // emulation ended up on for the orbit.
        bool EmulatesOnTourOpen()
        {
            tourUI.SetActive(true);
            tourUI.SetActive(false);
            return orbit.itsEmulateTouchWithMouse;
        }

        Launch(true);
        Assert.True(SwitchPlatform.standAlone);
        Assert.True(h.ModeSelection.activeSelf); // shown until the choice is made
        Click(h.ModeSelection, h.OnKeyboardMouseSelected);
        Assert.True(HomeScene.isKeyBoardMouse);
        Assert.False(HomeScene.isTouch);
        Assert.True(EmulatesOnTourOpen());
        Click(h.ModeSelection, h.OnTouchSelected);
        Assert.True(HomeScene.isTouch);
        Assert.False(HomeScene.isKeyBoardMouse);
        Assert.True(HomeScene.ModeSelectionEnabled);
        Assert.False(EmulatesOnTourOpen());

        // Android: the choice leaves the flags as they were.
        Engine.Reset();
        Launch(false);
        Assert.True(SwitchPlatform.android);
        Click(h.ModeSelection, h.OnKeyboardMouseSelected);
        Assert.True(HomeScene.isTouch);
        Assert.False(HomeScene.isKeyBoardMouse);
        Assert.False(EmulatesOnTourOpen());
    }

    [Fact]
    public void J4_HomeMenuAndContentPanels()
    {
        StartHome();
        // The open button hides at once. The close button is still hidden at 0.3 s, and by 0.4 s
        // it shows with the panel at x=0.
        Click(h.MenuButtonOpen, h.MenuSlideOpen);
        Assert.False(h.MenuButtonOpen.activeSelf);
        Seconds(0.3f);
        Assert.False(h.MenuButtonClose.activeSelf);
        Seconds(0.1f);
        Assert.Equal(0, h.Menupanel.transform.localPosition.x);
        Assert.True(h.MenuButtonClose.activeSelf);

        // Only the chosen panel and the fader show. By 0.4 s the menu is back at -1280, the
        // fader's alpha is between 0.05 and 0.5, and by 0.6 s the fader is gone.
        Click(h.aboutUsPanel, h.OpenAboutUsPage);
        Assert.Equal(new[] { h.aboutUsPanel }, Shown());
        Assert.True(h.fader.gameObject.activeSelf);
        Assert.False(h.MenuButtonClose.activeSelf);
        Seconds(0.4f);
        Assert.Equal(-1280, h.Menupanel.transform.localPosition.x);
        Assert.True(h.MenuButtonOpen.activeSelf);
        Assert.InRange(h.fader.color.a, 0.05f, 0.5f);
        Seconds(0.2f);
        Assert.False(h.fader.gameObject.activeSelf);

        Click(h.MenuButtonOpen, h.MenuSlideOpen);
        Seconds(0.4f);
        Assert.True(h.aboutUsPanel.activeSelf);
        // HomeButton hides every panel. Within 0.4 s it slides the menu out and resets its
        // buttons, its flag and the icon colour to white.
        Click(h.Menupanel, h.HomeButton);
        Assert.Empty(Shown());
        Seconds(0.4f);
        Assert.Equal(-1280, h.Menupanel.transform.localPosition.x);
        Assert.True(h.MenuButtonOpen.activeSelf);
        Assert.False(h.MenuButtonClose.activeSelf);
        Assert.False(HomeScene.isMenuPanelOpen);
        Assert.Equal(Color.white, h.menuIcon.GetComponent<Image>().color);
    }

    [Fact]
    public void J4_EachOpenAndBackShowsOnePanel()
    {
        StartHome();
        // Each pair is an open or back action and the one panel it should leave shown; the clicked
        // object is that panel.
        var steps = new (Action act, GameObject panel)[]
        {
            (h.OpenIneractiveOptions, h.interactiveOptions), (h.OpenInteractiveInteriorPanel, h.interactivePanelInterior),
            (h.BackFromInteriorPanel, h.interactiveOptions), (h.OpenGalleryOptions, h.galleryOptions),
            (h.OpenExteriorGallery, h.galleryPanelExterior), (h.BackFromGallery, h.galleryOptions),
            (h.OpenInteriorGallery, h.galleryPanelInterior), (h.OpenFloorPanel, h.floorPlanPanel),
            (h.OpenAmenitesPanel, h.amenitiesPanel), (h.OpenVideoPanel, h.videoPanel), (h.OpenLocationPage, h.locationPanel),
            (h.OpenLocationPage2, h.locationPanel2), (h.OpenContactUsPanel, h.contactusPanel),
            (h.OpenIneractiveOptions2, h.interactiveOptions), (h.OpenAboutUsPage, h.aboutUsPanel),
        };
        foreach (var (act, panel) in steps)
        {
            Click(panel, act);
            Assert.Equal(new[] { panel }, Shown());
            // J4 measured 0.6 s for the fader to clear, so each step starts after the previous
            // fade.
            Seconds(0.6f);
        }

        // NewScene keeps the menu where it is through AllGoDefault; CloseMenuFromCRM then slides it out.
        Click(h.MenuButtonOpen, h.MenuSlideOpen);
        Seconds(0.4f);
        h.NewScene();
        h.AllGoDefault();
        Seconds(0.4f);
        Assert.Empty(Shown());
        Assert.Equal(0, h.Menupanel.transform.localPosition.x);
        Assert.True(HomeScene.isMenuPanelOpen);
        // The open button returns at once, the panel is off-screen within 0.4 s, and
        // VirtualHotspot is set.
        h.CloseMenuFromCRM();
        Assert.True(h.MenuButtonOpen.activeSelf);
        Seconds(0.4f);
        Assert.Equal(-1280, h.Menupanel.transform.localPosition.x);
        Assert.False(HomeScene.isMenuPanelOpen);
        Assert.True(HomeScene.VirtualHotspot);

        // With the touch-mode disclaimer up, opening the video panel and then disagreeing hides
        // the disclaimer and leaves no panel shown.
        h.touchModeDisclaimer.SetActive(true);
        h.OpenVideoPanel();
        Click(h.touchModeDisclaimer, h.DisclamerDisagree);
        Assert.False(h.touchModeDisclaimer.activeSelf);
        Assert.Empty(Shown());
    }

    [Fact]
    public void J4_HomeFollowsSceneAndKeys()
    {
        StartHome();
        (bool, bool, bool) Buttons() => (h.homeButton.activeSelf, h.homeButton1.activeSelf, h.logo.activeSelf);
        Assert.True(h.Splash.activeSelf);
        // The splash is gone by 2.1 s, and before any scene name is set here none of the three
        // shows.
        Seconds(2.1f);
        Assert.False(h.Splash.activeSelf);
        Assert.Equal((false, false, false), Buttons());
        // One frame after each change: Exterior shows homeButton1 and logo, and 2BHK_2B_A shows
        // homeButton and logo. fromCRM matches Exterior, and Gemini_CRM hides all three even with
        // fromCRM still true.
        SwitchScene.currName = "Exterior";
        Frames(1);
        Assert.Equal((false, true, true), Buttons());
        SwitchScene.currName = "2BHK_2B_A";
        Frames(1);
        Assert.Equal((true, false, true), Buttons());
        CRMUI.fromCRM = true;
        Frames(1);
        Assert.Equal((false, true, true), Buttons());
        SwitchScene.currName = "Gemini_CRM";
        Frames(1);
        Assert.Equal((false, false, false), Buttons());

        // A tour loaded on top: its UIRoot hides while the menu is open.
        SceneManager.LoadScene("2BHK_2B_A", LoadSceneMode.Additive);
        SwitchScene.currName = "2BHK_2B_A";
        Frames(1);
        Assert.True(HomeScene.isHomeUIOpen);
        // Made after the tour is up. Opening the menu scales it to zero, and closing restores it
        // to one.
        GameObject uiRoot = Tagged("UIRoot");
        Click(h.MenuButtonOpen, h.MenuSlideOpen);
        Assert.Equal(Vector3.zero, uiRoot.transform.localScale);
        Seconds(0.4f);
        Click(h.MenuButtonClose, h.MenuSlideOpen);
        Assert.Equal(Vector3.one, uiRoot.transform.localScale);

        // Escape is held for exactly one frame, and 0.3 s later the quit panel is at full scale.
        Input.keys.Add(KeyCode.Escape);
        Frames(1);
        Input.keys.Clear();
        Seconds(0.3f);
        Assert.Equal(Vector3.one, h.QuitPanel.transform.localScale);

        // currName becomes Home at once, but the active scene becomes LoadingScene only after a
        // frame, since LoadScene applies on the next frame.
        Click(h.homeButton, h.HomeButton);
        Assert.Equal("Home", SwitchScene.currName);
        Frames(1);
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
    }
}
