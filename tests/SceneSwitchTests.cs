// J5, J6, J7, J11: opening tours and the sales view from the home screen, the loading screen and
// the scene root it hands over to, the VR settings, and the interactive menu inside a tour.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test calls StartHome itself and chooses which tour scenes exist and whether the real
/// loading scene runs.
/// </summary>
public class SceneSwitchTests : EngineTest
{
    /// <summary>
    /// The colour the tests expect on the button or icon of the place just chosen.
    /// </summary>
    static readonly Color Blue = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
    /// <summary>
    /// These are set by the scene builders each time their scenes load, so they point at the latest
    /// instances.
    /// </summary>
    GameObject homeUI, uiRoot;
    GameObject[] decorations;
    SwitchScene home;
    SceneStart root;
    InteractiveFeatures features;
    LoadingScene loading;

    /// <summary>Registers the home scene (HomeScene, SwitchScene and the tagged home objects), a
    /// tour scene per name (SceneStart with its three mode roots, InteractiveFeatures) and the
    /// loading scene, then starts at Home, the only scene loaded.</summary>
    void StartHome(bool realLoading, params string[] tours)
    {
        // The builder keeps handles to the tagged objects. AssertHomeDecorationsGone later checks
        // that the three decorations were destroyed.
        Engine.RegisterScene("Home", () =>
        {
            homeUI = Tagged("HomeUI");
            uiRoot = Tagged("UIRoot");
            decorations = new[] { Tagged("HideButton"), Tagged("LogoParent"), Tagged("HomeBG") };
            Add<HomeScene>();
            home = Add<SwitchScene>();
            Child(home.homeButton).AddComponent<Image>();
            Child(home.homeButton1).AddComponent<Image>();
            home.menuIcon.AddComponent<Image>();
            // One highlight per VR device index 0 to 2; J7 reads each one's x-scale to see which
            // device is shown as selected.
            home.modeImageHighlight = new[] { new GameObject("fov0"), new GameObject("fov1"), new GameObject("fov2") };
            // Pages start hidden or at zero scale, so J7 can measure their opening animations.
            home.vrSettingsPage.SetActive(false);
            home.vrSettingsPage.transform.localScale = Vector3.zero;
            home.vrInstructionPage.transform.localScale = Vector3.zero;
            home.homeUI.SetActive(false);
        });
        // Each tour's SceneStart leaves hoverMode as built and turns off the other two roots,
        // which is the state J6 expects after the handover.
        foreach (string tour in tours)
            Engine.RegisterScene(tour, () =>
            {
                root = Add<SceneStart>();
                root.walkMode.SetActive(false);
                root.virtualTourMode.SetActive(false);
                features = Add<InteractiveFeatures>();
                features.InteractiveParent.SetActive(false);
                features.InfoPanel.SetActive(false);
            });
        // Without the real loading scene, no LoadingScene component runs, so nothing hands over;
        // the tests then load tours themselves with Open.
        if (realLoading)
            Engine.RegisterScene("LoadingScene", () => loading = Add<LoadingScene>());
        Engine.Start("Home");
        Frames(1);
    }

    static bool Loaded(string scene) => SceneManager.GetSceneByName(scene).isLoaded;

    /// <summary>
    /// Loads a tour additively and sets currName as SwitchScene would. The frame lets the builder
    /// run, so root and features refer to this tour.
    /// </summary>
    static void Open(string tour)
    {
        SceneManager.LoadScene(tour, LoadSceneMode.Additive);
        SwitchScene.currName = tour;
        Frames(1);
    }

    void AssertHomeDecorationsGone()
    {
        // Unity's overloaded equality treats a destroyed object as null, so the check passes only
        // once each decoration is destroyed.
        Assert.All(decorations, d => Assert.True(d == null));
        Assert.Equal(Vector3.zero, homeUI.transform.localScale);
    }

    [Fact]
    public void J5_OpenLayoutExteriorAndSalesView_Additive()
    {
        StartHome(false);
        Assert.Equal("Home", SwitchScene.currName);
        // Opening the exterior from Home sets currName at once and goes through LoadingScene.
        Click(home.menuIcon, home.OpenExterior);
        Frames(1);
        Assert.True(Loaded("Home") && Loaded("LoadingScene")); // the engine keeps the last loaded scene
        Assert.Equal("Exterior", SwitchScene.currName);

        Open("Exterior");
        // Leaving the exterior for the layout unloads it, destroys the home decorations, sets
        // floorNumber to Floor28, and colours the icon under homeButton1.
        Click(home.homeButton, home.OpenLayout_3BHK_3B_A);
        Frames(1);
        Assert.False(Loaded("Exterior"));
        AssertHomeDecorationsGone();
        Assert.Equal("3BHK_3B_A", SwitchScene.currName);
        Assert.Equal("Floor28", CRMUI.floorNumber);
        Assert.True(Loaded("Home") && Loaded("LoadingScene"));
        Assert.Equal(Blue, home.homeButton1.transform.GetChild(0).GetComponent<Image>().color);

        Open("3BHK_3B_A");
        // Going back to the exterior leaves floorNumber unchanged and colours the menu icon.
        Click(home.menuIcon, home.OpenExterior);
        Frames(1);
        Assert.False(Loaded("3BHK_3B_A"));
        Assert.Equal("Exterior", SwitchScene.currName);
        Assert.Equal("Floor28", CRMUI.floorNumber);
        Assert.Equal(Blue, home.menuIcon.GetComponent<Image>().color);

        Open("Exterior");
        Click(home.menuIcon, home.OpenCRM);
        Frames(1);
        Assert.False(Loaded("Exterior"));
        Assert.Equal("Gemini_CRM", SwitchScene.currName);

        // check: OpenCRM while already in the sales view only recolours
        Open("Gemini_CRM");
        home.menuIcon.GetComponent<Image>().color = Color.white;
        homeUI.transform.localScale = Vector3.one;
        // The scene count is recorded to show that the next OpenCRM loads nothing.
        int scenes = SceneManager.sceneCount;
        Click(home.menuIcon, home.OpenCRM);
        Frames(1);
        Assert.Equal(Blue, home.menuIcon.GetComponent<Image>().color);
        Assert.True(Loaded("Gemini_CRM"));
        Assert.Equal(scenes, SceneManager.sceneCount);
        Assert.Equal(Vector3.one, homeUI.transform.localScale);
    }

    [Fact]
    public void J5_OpenNumberedApartment_SingleLoad()
    {
        StartHome(false);
        Open("Exterior");
        // A numbered apartment shrinks UIRoot at once. After one frame, only LoadingScene remains
        // loaded, with no Home scene kept beside it.
        Click(home.homeButton, home.Open_3BHK_2001);
        Assert.Equal(Vector3.zero, uiRoot.transform.localScale);
        Assert.Equal("3BHK_2001", SwitchScene.currName);
        Frames(1);
        Assert.All(decorations, d => Assert.True(d == null));
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J6_LoadingScreenHandsOverToTourAndBackHome()
    {
        StartHome(true, "Exterior", "3BHK_3B_A");
        Assert.Equal(1, SceneManager.sceneCount);
        Click(home.menuIcon, home.OpenExterior);
        Frames(2); // LoadingScene loads and starts, then its load has risen one step
        LoadingScene screen = loading;
        // The loading screen expects 30% and a rotation of 358 degrees at this point, and forces
        // landscape-left orientation.
        Assert.Equal("30%", screen.text.text);
        Assert.Equal(358f, screen.loadingImage.transform.localEulerAngles.z, 2);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

        // Four more frames reach 100%. The loading scene is then destroyed and unloaded, the tour
        // becomes the active scene, and Home stays loaded.
        Frames(4);
        Assert.Equal("100%", screen.text.text);
        Assert.True(screen == null);
        Assert.False(Loaded("LoadingScene"));
        Assert.True(Loaded("Home"));
        Assert.Equal("Exterior", SceneManager.GetActiveScene().name);
        Assert.True(root.hoverMode.activeSelf);
        Assert.False(root.walkMode.activeSelf || root.virtualTourMode.activeSelf);

        // BackToHome unloads the tour and ends with Home as the only and active scene.
        Click(root.gameObject, root.BackToHome);
        Frames(5);
        Assert.Equal("Home", SwitchScene.currName);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.True(loading == null);

        // A second trip goes through the loading scene again and ends with the layout tour active
        // beside Home.
        Click(home.homeButton, home.OpenLayout_3BHK_3B_A);
        Frames(6);
        Assert.True(Loaded("Home"));
        Assert.False(Loaded("LoadingScene"));
        Assert.Equal("3BHK_3B_A", SceneManager.GetActiveScene().name);
    }

    static float Scale(GameObject g) => g.transform.localScale.x;

    [Fact]
    public void J7_VRSettingsSeededSavedAndReloaded()
    {
        StartHome(false);
        // On the first start, Home writes the defaults to PlayerPrefs: 0.08 for both walk speeds,
        // 0.5 volume and 55 field of view.
        Assert.Equal(0.08f, PlayerPrefs.GetFloat("layoutWalkSpeedValueVR"));
        Assert.Equal(0.08f, PlayerPrefs.GetFloat("exteriorWalkSpeedValueVR"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("volumeValueVR"));
        Assert.Equal(55f, PlayerPrefs.GetFloat("VRFOV"));
        Seconds(0.5f);
        // After the half-second animation, only device 0's highlight is at full scale.
        Assert.Equal(new[] { 1f, 0f, 0f }, System.Array.ConvertAll(home.modeImageHighlight, Scale));

        // Device 2 keeps 55 as the field of view and device 1 stores 85; each choice moves the
        // highlight to that index.
        Click(home.modeImageHighlight[2], () => home.ChooseVRDevice(2));
        Seconds(0.5f);
        Assert.Equal(55f, PlayerPrefs.GetFloat("VRFOV"));
        Assert.Equal(new[] { 0f, 0f, 1f }, System.Array.ConvertAll(home.modeImageHighlight, Scale));
        Click(home.modeImageHighlight[1], () => home.ChooseVRDevice(1));
        Seconds(0.5f);
        Assert.Equal(85f, PlayerPrefs.GetFloat("VRFOV"));
        Assert.Equal(new[] { 0f, 1f, 0f }, System.Array.ConvertAll(home.modeImageHighlight, Scale));

        // check: an unknown device index stores nothing
        Click(home.modeImageHighlight[0], () => home.ChooseVRDevice(7));
        Seconds(0.5f);
        // The earlier value 85 and index 1 remain.
        Assert.Equal(85f, PlayerPrefs.GetFloat("VRFOV"));
        Assert.Equal(1, PlayerPrefs.GetInt("FOVIndex"));
        Assert.Equal(new[] { 0f, 1f, 0f }, System.Array.ConvertAll(home.modeImageHighlight, Scale));

        // The sliders change nothing in PlayerPrefs until Save is clicked.
        home.layoutWalkSliderVR.value = 0.2f;
        home.exteriorWalkSliderVR.value = 0.3f;
        home.volumeSliderVR.value = 0.9f;
        Click(home.flyTextSave, home.SaveVRSettings);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("exteriorWalkSpeedValueVR"));
        // The "saved" text appears at full scale, rises to y 275 by 0.6 seconds, and is back at 0
        // with zero scale by 1.6 seconds.
        Assert.Equal(1f, Scale(home.flyTextSave));
        Seconds(0.6f);
        Assert.Equal(275f, home.flyTextSave.transform.localPosition.y, 3);
        Seconds(1f);
        Assert.Equal(0f, home.flyTextSave.transform.localPosition.y, 3);
        Assert.Equal(0f, Scale(home.flyTextSave));

        // a new start reads the saved values into the sliders and highlights the stored device
        Engine.Reset();
        StartHome(false);
        Seconds(0.5f);
        Assert.Equal(new[] { 0.2f, 0.3f, 0.9f }, new[] { home.layoutWalkSliderVR.value, home.exteriorWalkSliderVR.value, home.volumeSliderVR.value });
        Assert.Equal(new[] { 0f, 1f, 0f }, System.Array.ConvertAll(home.modeImageHighlight, Scale));

        // Loading the defaults resets the sliders and writes the preferences at once, then runs
        // the same text animation.
        Click(home.flyTextDefault, home.LoadVRDefaultSettings);
        Assert.Equal(new[] { 0.08f, 0.08f, 0.5f }, new[] { home.layoutWalkSliderVR.value, home.exteriorWalkSliderVR.value, home.volumeSliderVR.value });
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("volumeValueVR"));
        Seconds(0.6f);
        Assert.Equal(275f, home.flyTextDefault.transform.localPosition.y, 3);
        Seconds(1f);
        Assert.Equal(0f, home.flyTextDefault.transform.localPosition.y, 3);
    }

    [Fact]
    public void J7_VRPagesAndDone()
    {
        StartHome(false);
        // Opening and closing the settings page scale it to 1 and 0 over half a second.
        Click(home.menuButton, home.VRSettingsOpen);
        Seconds(0.5f);
        Assert.True(home.vrSettingsPage.activeSelf);
        Assert.Equal(1f, Scale(home.vrSettingsPage));
        Click(home.menuButton, home.VRSettingsClose);
        Seconds(0.5f);
        Assert.Equal(0f, Scale(home.vrSettingsPage));

        HomeScene.ModeSelectionEnabled = true;
        // Scene selection clears the mode flag, shows the instruction page, hides the menu button
        // and shows the home UI.
        Click(home.menuButton, home.OpenVRSceneSelection);
        Seconds(0.5f);
        Assert.False(HomeScene.ModeSelectionEnabled);
        Assert.Equal(1f, Scale(home.vrInstructionPage));
        Assert.False(home.menuButton.activeSelf);
        Assert.True(home.homeUI.activeSelf);

        // Done loads VRSelection alone, replacing every other scene.
        Click(home.vrInstructionPage, home.Done);
        Frames(1);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("VRSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J11_InteractiveMenuAndModes()
    {
        StartHome(false, "Exterior");
        Open("Exterior");
        Image fade = features.InteractiveFadeImg;
        // The fade starts fully transparent, so the fade-in can be measured.
        fade.SetTransparency(0);

        // Opening the menu hides the home UI and clears VirtualHotspot at once. The fade is about
        // half done at 0.2 seconds and opaque by 0.5 seconds.
        Click(features.interactiveButton, features.InteractiveMenu);
        Assert.Equal(Vector3.zero, homeUI.transform.localScale);
        Assert.False(HomeScene.VirtualHotspot);
        Seconds(0.2f);
        Assert.InRange(fade.color.a, 0.3f, 0.7f);
        Assert.True(features.InteractiveParent.activeSelf);
        Assert.False(features.interactiveButton.activeSelf);
        Seconds(0.3f);
        Assert.True(fade.color.a >= 1f);

        Click(features.InteractivePanel, features.ShowLayout);
        Assert.True(features.InfoPanel.activeSelf);

        // a mode button closes the floor plan and the open menu; the root switches next frame
        Click(features.InteractivePanel, features.WalkMode);
        Assert.False(features.InfoPanel.activeSelf);
        Assert.True(HomeScene.VirtualHotspot);
        Frames(1);
        Assert.True(root.walkMode.activeSelf);
        Assert.False(root.hoverMode.activeSelf || root.virtualTourMode.activeSelf);
        Assert.True(VirtualTourToWalkMode.walkCanvasDisable);
        // The menu fades out over half a second, then the button returns and the home UI is
        // restored.
        Seconds(0.5f);
        Assert.True(fade.color.a <= 0f);
        Assert.False(features.InteractiveParent.activeSelf);
        Assert.True(features.interactiveButton.activeSelf);
        Assert.Equal(Vector3.one, homeUI.transform.localScale);

        Click(features.InteractivePanel, features.VirtualTourMode);
        Frames(1);
        Assert.True(root.virtualTourMode.activeSelf);
        Assert.False(root.walkMode.activeSelf);
        Assert.False(features.InteractiveParent.activeSelf); // closed menu stays closed

        Click(features.InteractivePanel, features.OrbitMode);
        Frames(1);
        Assert.True(root.hoverMode.activeSelf);
        Assert.False(root.virtualTourMode.activeSelf);

        Click(features.interactiveButton, features.InteractiveMenu);
        Seconds(0.5f);
        // VR mode closes the menu but leaves the hover root active.
        Click(features.InteractivePanel, features.VRMode);
        Seconds(0.5f);
        Assert.False(features.InteractiveParent.activeSelf);
        Assert.True(root.hoverMode.activeSelf);

        // The CRM button follows the static fromCRM flag each frame, both on and off.
        CRMUI.fromCRM = true;
        Frames(1);
        Assert.True(features.crmButton.activeSelf);
        CRMUI.fromCRM = false;
        Frames(1);
        Assert.False(features.crmButton.activeSelf);
    }

    [Fact]
    public void J11_OpenCRMFromTourAndFromExterior()
    {
        StartHome(true, "3BHK_3B_A", "Exterior", "Gemini_CRM");
        Open("3BHK_3B_A");
        CRMUI.fromCRM = true;
        // OpenCRM clears fromCRM and sets both return flags before any frame runs. The real
        // loading scene then brings in the sales view within six frames.
        Click(features.crmButton, features.OpenCRM);
        Assert.False(CRMUI.fromCRM);
        Assert.True(InteractiveFeatures.fromExterior && InteractiveFeatures.fromInteriorScene);
        Frames(6);
        Assert.False(Loaded("3BHK_3B_A"));
        AssertHomeDecorationsGone();
        Assert.Equal("Gemini_CRM", SwitchScene.currName);
        Assert.Equal("Gemini_CRM", SceneManager.GetActiveScene().name);
        Assert.False(Loaded("LoadingScene"));

        Open("Exterior");
        // Coming from the exterior sets only fromExterior. One frame later the exterior is gone
        // and LoadingScene is still loaded.
        Click(features.crmButton, features.OpenCRMFromExterior);
        Assert.True(InteractiveFeatures.fromExterior);
        Assert.False(InteractiveFeatures.fromInteriorScene);
        Frames(1);
        Assert.False(Loaded("Exterior"));
        Assert.Equal("Gemini_CRM", SwitchScene.currName);
        Assert.True(Loaded("LoadingScene"));
    }
}
