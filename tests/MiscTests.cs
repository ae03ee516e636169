// J32-J37: language, tab highlight, platform UI sets, device checks, visual effects, expansion file.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MiscTests : EngineTest
{
    /// <summary>
    /// deviceModel is a static value changed in J35, so it is set back to "PC" before the base
    /// cleanup and doesn't carry into later tests.
    /// </summary>
    public override void Dispose()
    {
        SystemInfo.deviceModel = "PC";
        base.Dispose();
    }

    static void Tap(Action handler) => Click(new GameObject(handler.Method.Name), handler);

    /// <summary>
    /// Reload waits two frames after loading so that the rebuilt scene's components have run before
    /// the assertions read them.
    /// </summary>
    static void Reload(string scene)
    {
        SceneManager.LoadScene(scene);
        Frames(2);
    }

    /// <summary>
    /// Trace advances one frame before each read, so element i holds the value after i + 1 frames.
    /// </summary>
    static float[] Trace(Func<float> read, int frames) => Enumerable.Range(0, frames).Select(_ => { Frames(1); return read(); }).ToArray();

    /// <summary>
    /// Near treats two rotations as equal when they are less than 0.1 degrees apart, which absorbs
    /// float error in the composed expected rotations.
    /// </summary>
    static bool Near(Quaternion a, Quaternion b) => Quaternion.Angle(a, b) < 0.1f;

    [Fact]
    public void J32_LanguageKeptAcrossReloads()
    {
        // The scene builder reassigns lc and canvas on every Menu load, so after Reload they refer
        // to the new objects.
        LanguageChanger lc = null;
        Canvas canvas = null;
        Engine.RegisterScene("Menu", () =>
        {
            lc = Add<LanguageChanger>();
            canvas = Child(lc.gameObject, "Canvas").AddComponent<Canvas>();
        });
        Engine.Start("Menu");
        Frames(1);
        // First start: nothing applied, the choice stays up.
        Assert.True(lc.EnglishUI.activeSelf && lc.TurkishUI.activeSelf && lc.LanguageOption.activeSelf);
        Assert.Equal(0, canvas.sortingOrder);

        // Choosing Turkish hides the English UI and the option and lowers the canvas to -1. The
        // same state returns after a reload, so the choice outlives the scene's objects.
        Tap(lc.ShowTurkishUI);
        Assert.False(lc.EnglishUI.activeSelf || lc.LanguageOption.activeSelf);
        Assert.Equal(-1, canvas.sortingOrder);
        Reload("Menu");
        Assert.True(lc.TurkishUI.activeSelf);
        Assert.False(lc.EnglishUI.activeSelf || lc.LanguageOption.activeSelf);
        Assert.Equal(-1, canvas.sortingOrder);

        // After switching to English and reloading, English is shown and the language option stays
        // hidden.
        Tap(lc.ShowEnglishUI);
        Reload("Menu");
        Assert.True(lc.EnglishUI.activeSelf);
        Assert.False(lc.TurkishUI.activeSelf || lc.LanguageOption.activeSelf);
    }

    [Fact]
    public void J33_SelectedTabHighlightedAndKeptAcrossReloads()
    {
        // labels is rebuilt on each Home load in the order Home, Interactive3D, Gallery, Floor
        // Plan, AboutUs, ContactUs, so index 2 is Gallery.
        Text[] labels = null;
        Engine.RegisterScene("Home", () =>
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var th = Add<TabHighlighter>();
            th.normalColor = Color.white;
            th.highlightedColor = Color.red;
            var bar = Child(th.gameObject, "Bar");
            labels = new[] { "Home", "Interactive3D", "Gallery", "Floor Plan", "AboutUs", "ContactUs" }
                .Select(n => { var t = Child(bar, n).AddComponent<Text>(); t.color = Color.black; return t; }).ToArray();
        });
        Engine.Start("Home");
        Frames(1);
        // "Close" is not one of the tab names, so this click tests the non-tab case.
        Click(new GameObject("Close"), () => { });
        Frames(1);
        Assert.All(labels, l => Assert.Equal(Color.black, l.color)); // not a tab: nothing changes
        Assert.Equal("Close", EventSystem.current.currentSelectedGameObject.name); // and it keeps its focus
        // saveCurrent is static and stays null until a tab is clicked.
        Assert.Null(TabHighlighter.saveCurrent);

        // Clicking the Gallery label turns only it red and every other label white, not black, and
        // it clears the selected object.
        Click(labels[2].gameObject, () => { });
        Frames(1);
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => labels[i].color == Color.red));
        Assert.All(labels.Where((l, i) => i != 2), l => Assert.Equal(Color.white, l.color));
        Assert.Null(EventSystem.current.currentSelectedGameObject);

        // The rebuilt labels are created black, yet Gallery comes back red and Home white, so the
        // highlight survives the reload.
        Reload("Home");
        Assert.Equal(Color.red, labels[2].color);
        Assert.Equal(Color.white, labels[0].color);
    }

    [Fact]
    public void J34_PlatformUISetsShown()
    {
        // Each object starts in the opposite state, so one frame with only isAndroid set must show
        // the Android pair and hide the standalone pair.
        var sp = Add<SwitchPlatform>();
        sp.isAndroid = true;
        foreach (var go in new[] { sp.UIManagerAndroid, sp.UICanvasAndroid, sp.UIManagerStandAlone, sp.UICanvasStandAlone })
            go.SetActive(go.name.EndsWith("StandAlone"));
        Frames(1);
        Assert.True(sp.UIManagerAndroid.activeSelf && sp.UICanvasAndroid.activeSelf);
        Assert.False(sp.UIManagerStandAlone.activeSelf || sp.UICanvasStandAlone.activeSelf);
        sp.isStandAlone = true; // standalone wins, checked every frame
        Frames(1);
        Assert.True(sp.UIManagerStandAlone.activeSelf && sp.UICanvasStandAlone.activeSelf);
        Assert.False(sp.UIManagerAndroid.activeSelf || sp.UICanvasAndroid.activeSelf);

        // The tour scene's set follows what the home scene's SwitchPlatform published at Start.
        var android = Layout();
        // No standalone flag was published at the home Start here, so the tour layout shows the
        // Android set.
        Assert.True(android.SceneManagerAndroid.activeSelf && android.SceneCanvasAndroid.activeSelf);
        Assert.False(android.SceneManagerStandAlone.activeSelf);
        // A new SwitchPlatform with isStandAlone set runs its Start during the next frame. After
        // that, a fresh layout shows the standalone set.
        Add<SwitchPlatform>().isStandAlone = true;
        Frames(1);
        var standAlone = Layout();
        Assert.True(standAlone.SceneManagerStandAlone.activeSelf && standAlone.SceneCanvasStandAlone.activeSelf);
        Assert.False(standAlone.SceneManagerAndroid.activeSelf);
    }

    /// <summary>
    /// Layout adds a SwitchLayoutPlatform with all four objects inactive, so after one frame the
    /// active ones are the set it chose.
    /// </summary>
    static SwitchLayoutPlatform Layout()
    {
        var l = Add<SwitchLayoutPlatform>();
        foreach (var go in new[] { l.SceneManagerAndroid, l.SceneCanvasAndroid, l.SceneManagerStandAlone, l.SceneCanvasStandAlone })
            go.SetActive(false);
        Frames(1);
        return l;
    }

    [Fact]
    public void J35_DeviceAndScreenChecks()
    {
        // CheckDevice is built under an iPad model, then disabled and re-enabled under an iPhone
        // model. The check runs again on enable and swaps the content.
        SystemInfo.deviceModel = "iPad13,4";
        CheckDevice cd = null;
        Engine.Build(() => cd = Add<CheckDevice>());
        Assert.True(cd.ipadContent.activeSelf);
        Assert.False(cd.iphoneContent.activeSelf);
        cd.gameObject.SetActive(false);
        SystemInfo.deviceModel = "iPhone12,1";
        cd.gameObject.SetActive(true);
        Assert.True(cd.iphoneContent.activeSelf);
        Assert.False(cd.ipadContent.activeSelf);

        // The two screen sizes differ only in width, so the width-to-height ratio alone decides
        // which background each new ScreenSizeCalc activates.
        Screen.width = 1920;
        Screen.height = 1080;
        var hd = Add<ScreenSizeCalc>();
        Frames(1);
        Assert.True(hd.HDBg.activeSelf);
        Assert.False(hd.NormalBG.activeSelf);
        Screen.width = 2400; // 2400 / 1080 == 2
        var normal = Add<ScreenSizeCalc>();
        Frames(1);
        Assert.True(normal.NormalBG.activeSelf);
        Assert.False(normal.HDBg.activeSelf);

        // Console output is captured during SubStringTest's first frame and restored in finally
        // even if that frame throws. The captured log must contain "4:3".
        var log = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(log);
        try
        {
            Add<SubStringTest>();
            Frames(1);
        }
        finally
        {
            Console.SetOut(old);
        }
        Assert.Contains("4:3", log.ToString());
    }

    [Fact]
    public void J36_FadesFillsAndTurnsOverFrames()
    {
        // With duration 1, the alpha passes about 0.5 near frame 30 and reaches about 1 between
        // frames 55 and 65, so one rise takes roughly 60 frames.
        var glow = Add<PulsatingGlow>();
        glow.duration = 1;
        var glowImg = glow.glowImage.AddComponent<Image>();
        float[] a = Trace(() => glowImg.color.a, 150);
        Assert.InRange(a[29], 0.45f, 0.55f);
        // peak is the first index of the maximum. The 55–65 range keeps peak + 30 inside the 150
        // traced values.
        int peak = Array.IndexOf(a, a.Max());
        Assert.InRange(a.Max(), 0.98f, 1.02f);
        Assert.InRange(peak, 55, 65);
        Assert.True(a[peak + 30] < 0.6f && a[peak + 30] < a[peak + 29]); // falling again

        RecursiveFader rf = null;
        Image img = null;
        // The fader's range, duration and Inverse are set in the same build as AddComponent,
        // before any traced frame.
        Engine.Build(() =>
        {
            rf = new GameObject("Fader").AddComponent<RecursiveFader>();
            img = rf.gameObject.AddComponent<Image>();
            rf.StartValue = 0.2f;
            rf.EndValue = 0.8f;
            rf.Duration = 1;
            rf.Inverse = true;
        });
        float[] f = Trace(() => img.color.a, 150);
        // The alpha must stay between about 0.2 and 0.8, the StartValue and EndValue, with a small
        // tolerance at each end.
        Assert.True(f[0] < 0.8f && f[1] < f[0]); // Inverse: lowers first
        Assert.InRange(f.Min(), 0.18f, 0.21f);
        Assert.InRange(f.Max(), 0.79f, 0.82f);

        OnEnableLoader loader = null;
        Engine.Build(() => loader = Add<OnEnableLoader>());
        // Ten frames give a fill of 0.1, so the fill grows by 0.01 per frame while the image turns
        // 4 degrees per frame.
        Frames(10);
        Assert.Equal(0.1f, loader.loadingImage.fillAmount, 3);
        Assert.Equal(325f, loader.loadingImage.transform.localEulerAngles.z, 1); // 5 - 10 * 4 degrees
        // After 200 frames the fill is between 0.5 and 0.85 and drops by exactly 0.01 on the next
        // frame.
        Frames(190);
        float fill = loader.loadingImage.fillAmount;
        Frames(1);
        Assert.InRange(fill, 0.5f, 0.85f);
        Assert.Equal(fill - 0.01f, loader.loadingImage.fillAmount, 3); // shrinking phase
    }

    [Fact]
    public void J36_AimingAnimatorsAndGyro()
    {
        var look = Add<LookAt>();
        // With the camera at (0, 0, 10) and LookAt at (10, 0, 0), the expected facing is (-10, 0,
        // 10) plus a further 1 degree about y.
        look.uiCamera.transform.position = new Vector3(0, 0, 10);
        look.transform.position = new Vector3(10, 0, 0);
        var text = Add<TextLookAtCamera>();
        // The text sits at the origin below the camera at (0, 5, 0), so it faces straight up, then
        // turns by (-90, -179, 0).
        text.cam.transform.position = new Vector3(0, 5, 0);
        var blink = Add<BlinkImage>();
        var blinkAnim = blink.gameObject.AddComponent<Animator>();
        var butterfly = Add<StartAnimation>();
        // The gyro attitude is set before TouchTest is added. After one frame an attitude of -30
        // about x reads as (60, 180, 180).
        Input.gyro.attitude = Quaternion.Euler(-30, 0, 0);
        var gyro = Add<TouchTest>();
        Frames(1);
        Assert.True(Near(Quaternion.LookRotation(new Vector3(-10, 0, 10)) * Quaternion.Euler(0, 1, 0), look.transform.rotation));
        Assert.True(Near(Quaternion.LookRotation(Vector3.up * 5) * Quaternion.Euler(-90, -179, 0), text.transform.rotation));
        // BlinkImage has its animator in state Floor4 after one frame, while the butterfly's
        // animator has no state until OnTriggerEnter receives a collider.
        Assert.Equal("Floor4", blinkAnim.currentState);
        Assert.Null(butterfly.ButterFly.currentState);
        butterfly.SendMessage("OnTriggerEnter", new GameObject("Visitor").AddComponent<BoxCollider>());
        Assert.Equal("ButterFly", butterfly.ButterFly.currentState);

        Assert.True(Input.gyro.enabled);
        Assert.True(Near(Quaternion.Euler(60, 180, 180), gyro.transform.rotation));
        Tap(gyro.CalibrateYAngle); // the current heading reads as the start heading (0)
        Frames(1);
        Assert.True(Near(Quaternion.Euler(60, 0, 180), gyro.transform.rotation));
    }

    [Fact]
    public void J36_ClicksTouchesAndSkyboxes()
    {
        var sky = Add<SkyBoxChange>();
        var box = sky.OrbitCam.AddComponent<Skybox>();
        // Each apply swaps the orbit camera's Skybox material, and Assert.Same checks that it is
        // the very material field named.
        Tap(sky.Apply8K);
        Assert.Same(sky.EightK, box.material);
        Tap(sky.ApplyVellerex);
        Assert.Same(sky.Vellerex, box.material);

        var map = Add<InLargeMiniMap>();
        // Zoom halves the plane's scale and swaps the small image for the large one with its close
        // button; close reverses all of it.
        Tap(map.Zoom);
        Assert.Equal(Vector3.one * 0.5f, map.plane.transform.localScale);
        Assert.True(map.largeImage.activeSelf && map.closeButton.activeSelf);
        Assert.False(map.smallImage.activeSelf);
        Tap(map.close);
        Assert.Equal(Vector3.one, map.plane.transform.localScale);
        Assert.True(map.smallImage.activeSelf);
        Assert.False(map.largeImage.activeSelf || map.closeButton.activeSelf);

        var ed = Add<EnableDisable>();
        // both appears in enable and in disable and ends inactive, so disabling is applied after
        // enabling.
        GameObject on = new GameObject("On"), off = new GameObject("Off"), both = new GameObject("Both");
        on.SetActive(false);
        ed.enable = new[] { on, both };
        ed.disable = new[] { off, both };
        ed.SendMessage("OnMouseDown");
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf || both.activeSelf);

        var inv = Add<Invoke_Button>();
        int clicks = 0;
        inv.btn.onClick.AddListener(() => clicks++);
        // The button is not interactable, yet ClickGivenButton still fires its onClick listeners
        // exactly once.
        inv.btn.interactable = false;
        Tap(inv.ClickGivenButton);
        Assert.Equal(1, clicks);

        // With width 1080, a touch at y 50 counts as the bottom edge and one at x 1000 as the
        // right edge. Either one hides kgfTouch when the touch begins.
        Screen.width = 1080;
        var pan = Add<KgfSliderPan>();
        void TouchAt(float x, float y, TouchPhase phase = TouchPhase.Began)
        {
            Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
            Frames(1);
        }
        TouchAt(500, 50); // bottom edge
        Assert.False(pan.kgfTouch.activeSelf);
        TouchAt(500, 500);
        Assert.True(pan.kgfTouch.activeSelf);
        TouchAt(500, 50, TouchPhase.Moved); // only a new touch decides
        Assert.True(pan.kgfTouch.activeSelf);
        TouchAt(1000, 500); // right edge
        Assert.False(pan.kgfTouch.activeSelf);
    }

    [Fact]
    public void J37_ExpansionFileCheck()
    {
        // Off Android, the example shows a label and stays in the Obb scene.
        Engine.RegisterScene("Obb", () => Add<DownloadObbExample>());
        Engine.Start("Obb");
        Frames(3);
        Assert.Contains("Use GooglePlayDownloader only on Android device!", GUI.Labels);
        Assert.Equal("Obb", SceneManager.GetActiveScene().name);

        Application.platform = RuntimePlatform.Android;
        Frames(1);
        Assert.Contains("External storage is not available!", GUI.Labels);
        // The obb folder is under persistentDataPath/Android/obb/productName. Once the main file
        // appears there, the scene moves to PreScene within a second.
        string folder = Path.Combine(Application.persistentDataPath, "Android", "obb", Application.productName);
        Directory.CreateDirectory(folder);
        Seconds(2);
        Assert.Equal(1, GooglePlayDownloader.FetchCount); // missing main file: fetched once, waiting for it
        Assert.Equal("Obb", SceneManager.GetActiveScene().name);
        File.WriteAllText(Path.Combine(folder, "main.1.com.example.obb"), "");
        Seconds(1);
        Assert.Equal("PreScene", SceneManager.GetActiveScene().name);

        // A new start with the main file present goes straight on.
        Engine.Reset();
        Engine.RegisterScene("Obb", () => Add<DownloadObbExample>());
        Engine.Start("Obb");
        Application.platform = RuntimePlatform.Android;
        // FetchCount is cleared before the frames run, so 0 shows that a start with the main file
        // already present fetches nothing.
        GooglePlayDownloader.FetchCount = 0;
        Frames(3);
        Assert.Equal("PreScene", SceneManager.GetActiveScene().name);
        Assert.Equal(0, GooglePlayDownloader.FetchCount);
    }
}
