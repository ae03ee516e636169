// J12-J16: the orbit (hover) view, its floor and building presets and the exterior controls,
// driven through Orbit_Box / Orbit_Box_Touch / Orbit_Box_CamSettings as the scenes join them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Orbit camera tests that check camera poses across simulated frames. The helpers build an
/// Orbit_Box with a target and zoom limits, then attach a touch component and camera presets to it.
/// Touches, Drag and Pinch feed fake fingers for exactly one frame, and View checks the resulting
/// rotation and position. Each test configures its components inside Engine.Build, advances with
/// Frames or Seconds, and asserts on the camera pose, the panning offset and which objects are
/// active. Input is static state, so each helper clears the fingers it set before returning.
/// </summary>
public class OrbitTests : EngineTest
{
    // Made inside Engine.Build, so Awake reads the fields set here.
    static Orbit_Box Cam(Transform target, float zoom, float min, float max)
    {
        var box = new GameObject("OrbitCam").AddComponent<Orbit_Box>();
        box.itsTarget = target;
        box.itsZoomStartValue = zoom;
        box.itsZoomMinLimit = min;
        box.itsZoomMaxLimit = max;
        // Half a degree per pixel on both rotation axes is the basis of every angle below. For
        // example, in J12 a drag of (20, 10) from (30, 10) gives 30 + 20 × 0.5 = 40 horizontally
        // and 10 − 10 × 0.5 = 5 vertically.
        box.itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = 0.5f;
        box.itsRotation.itsVertical.itsControlTouch.itsSensitivity = 0.5f;
        return box;
    }

    static GameObject Fingers(Orbit_Box box)
    {
        var t = new GameObject("OrbitTouch").AddComponent<Orbit_Box_Touch>();
        // The touch component is linked to the box explicitly here. J12_OrbitInputRules instead
        // adds it beside the box, where it finds the box on its own.
        t.itsOrbitBox = box;
        return t.gameObject;
    }

    static GameObject Preset(Orbit_Box box, string name, float h, float v, float zoom, bool withTarget = true)
    {
        var s = new GameObject(name).AddComponent<Orbit_Box_CamSettings>();
        s.itsOrbitBox = box;
        s.itsRotationHorizontal = h;
        s.itsRotationVertical = v;
        s.itsZoom = zoom;
        // Each target gets a distinct position (h, 1, v) and the name name + "Target", so tests
        // can tell which preset's target the box adopted. With withTarget false, itsTarget stays
        // null, which J13 uses to show that the box keeps its previous target.
        if (withTarget)
        {
            s.itsTarget = new GameObject(name + "Target").transform;
            s.itsTarget.position = new Vector3(h, 1, v);
        }
        return s.gameObject;
    }

    /// <summary>
    /// Each press uses a fresh object named "Button" as the clicked sender.
    /// </summary>
    static void Press(Action handler) => Click(new GameObject("Button"), handler);

    // One frame with these fingers down (x, y, dx, dy), then they lift.
    static void Touches(params (float x, float y, float dx, float dy)[] f)
    {
        // Every finger is reported in the Moved phase with the given delta. The array is emptied
        // after the frame so the same gesture is not read again in later frames.
        Input.touches = f.Select(t => new Touch { position = new Vector2(t.x, t.y), deltaPosition = new Vector2(t.dx, t.dy), phase = TouchPhase.Moved }).ToArray();
        Frames(1);
        Input.touches = new Touch[0];
    }

    static void Drag(float dx, float dy) => Touches((500, 500, dx, dy));

    // Two fingers moving apart symmetrically from spread to newSpread pixels.
    static void Pinch(float spread, float newSpread) =>
        Touches((500 - newSpread / 2, 300, (spread - newSpread) / 2, 0), (500 + newSpread / 2, 300, (newSpread - spread) / 2, 0));

    // The camera looks along (v, h) from zoom units behind its target plus the panning offset.
    static void View(Orbit_Box box, float h, float v, float zoom)
    {
        // The Euler arguments are pitch v then yaw h. The expected position steps back zoom units
        // along the rotated forward axis from the target plus the panning offset, within 0.1
        // degrees and 1e-3 units.
        Quaternion r = Quaternion.Euler(v, h, 0);
        Assert.True(Quaternion.Angle(box.transform.rotation, r) < 0.1f, $"rotation {box.transform.eulerAngles}, wanted ({v}, {h})");
        Vector3 want = box.itsTarget.position + box.itsPanningOffset + r * new Vector3(0, 0, -zoom);
        Assert.True(Vector3.Distance(box.transform.position, want) < 1e-3f, $"position {box.transform.position}, wanted {want}");
    }

    [Fact]
    public void J12_HoverModeOrbitView()
    {
        // These statics are set before Build so the hover mode starts in the touch, stand-alone,
        // apartment case.
        SwitchPlatform.standAlone = true;
        HomeScene.isTouch = true;
        SwitchScene.currName = "Apartment";
        HoverModeTouch h = null;
        Orbit_Box box = null;
        Engine.Build(() =>
        {
            Tagged("HomeUI");
            box = Cam(new GameObject("Target").transform, 10, 4, 60);
            // This placement pitch of 10 at yaw 0 is the view the camera keeps while the
            // instructions are up.
            box.transform.rotation = Quaternion.Euler(10, 0, 0);
            h = Add<HoverModeTouch>();
            h.OrbitCam = box.gameObject;
            h.orbitTouch = Fingers(box);
            h.HorizontalStartValue = 30;
            h.VerticalStartValue = 20;
        });
        var touch = h.orbitTouch.GetComponent<Orbit_Box_Touch>();
        Frames(1);
        Assert.True(h.hoverModeCanvas.activeSelf);
        Assert.False(h.SettingsButtonAndroid.activeSelf);
        Drag(20, 0);
        View(box, 0, 10, 10); // no orbiting under the instructions
        // The instructions canvas is still shown at 14.8 s and gone by 15.05 s, which brackets
        // when it closes.
        Seconds(14.8f);
        Assert.True(h.hoverModeCanvas.activeSelf);
        Seconds(0.25f);
        Assert.False(h.hoverModeCanvas.activeSelf);
        Assert.True(touch.enabled && h.SettingsButtonAndroid.activeSelf);
        // Once the instructions close, yaw takes the horizontal start value 30, but the pitch
        // stays at the placement's 10. Both start values (30, 20) only apply after the re-enable
        // below.
        View(box, 30, 10, 10);
        Seconds(1.6f);
        Assert.False(h.fader.gameObject.activeSelf);

        Drag(20, 10);
        View(box, 40, 5, 10);
        // Pinch(100, 200) doubles the finger spread and the zoom halves from 10 to 5. A second
        // identical pinch would give 2.5, so the view stops at the minimum limit 4.
        Pinch(100, 200);
        View(box, 40, 5, 5);
        Pinch(100, 200);
        View(box, 40, 5, 4);
        // The vertical slider sets the offset's y and the horizontal slider its z. View adds the
        // offset, so the same angles and zoom still match.
        h.verticalSlider.value = 3;
        h.horizontalSlider.value = 4;
        Frames(1);
        Assert.Equal(new Vector3(0, 3, 4), box.itsPanningOffset);
        View(box, 40, 5, 4);

        // Toggling the object restarts the hover mode: the fader shows again, the instructions
        // stay hidden, and after one frame the camera is back at the start values (30, 20) with
        // the start zoom of 10.
        h.gameObject.SetActive(false);
        h.gameObject.SetActive(true);
        Assert.True(h.fader.gameObject.activeSelf);
        Assert.False(h.hoverModeCanvas.activeSelf);
        Frames(1);
        View(box, 30, 20, 10);

        // Exterior: the slider lifts the pan and, at 7 or below, keeps the zoom floor at 55.
        SwitchScene.currName = "Exterior";
        h.exteriorSlider.value = 5;
        Frames(1);
        Assert.Equal(new Vector3(0, 5, 0), box.itsPanningOffset);
        View(box, 30, 20, 55);
        // At slider value 20, halving 55 would give 27.5, yet the view ends at 50, so a zoom floor
        // still holds above 7.
        h.exteriorSlider.value = 20;
        Frames(1);
        Pinch(100, 200);
        View(box, 30, 20, 50);

        // A later scene's orbit view: OnEnable, before Start, puts the camera back where it was placed.
        Engine.Build(() =>
        {
            // This camera has no target; its placed position is the only pose to keep.
            box = Cam(null, 10, 4, 60);
            box.transform.position = new Vector3(0, 5, -10);
            h = Add<HoverModeTouch>();
            h.OrbitCam = box.gameObject;
            h.orbitTouch = Fingers(box);
        });
        Frames(1);
        Assert.Equal(new Vector3(0, 5, -10), box.transform.position);
    }

    [Fact]
    public void J12_OrbitInputRules()
    {
        Orbit_Box box = null;
        Orbit_Box_Touch t = null;
        Engine.Build(() =>
        {
            // Start zoom 500 is above the maximum 50, so the first view is at 50.
            box = Cam(new GameObject("Target").transform, 500, 2, 50);
            box.transform.rotation = Quaternion.Euler(20, 45, 0);
            box.itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = 0.1f;
            t = box.gameObject.AddComponent<Orbit_Box_Touch>(); // finds the Orbit_Box beside it
        });
        Frames(1);
        View(box, 45, 20, 50); // start angles from placement, start zoom within limits
        // Pinch(300, 100) would triple the zoom to 150 and is held at 50. The next pinch spreads
        // tenfold and gives 5. Repeating it would give 0.5, which stops at the minimum 2.
        Pinch(300, 100);
        View(box, 45, 20, 50);
        Pinch(100, 1000);
        View(box, 45, 20, 5);
        Pinch(100, 1000);
        View(box, 45, 20, 2);

        box.itsRotation.itsHorizontal.itsEnable = false;
        // Vertical movement is 20 − 400 × 0.5 = −180, which stops at −90. The 40-pixel horizontal
        // part is ignored while that axis is disabled.
        Drag(40, 400);
        View(box, 45, -90, 2); // horizontal off; vertical stops straight down
        box.itsRotation.itsHorizontal.itsEnable = true;

        Input.mouseButtons[0] = true;
        Input.mousePosition = new Vector3(100, 100, 0);
        // The first mouse frame records the press position, and the second moves the mouse by 40
        // pixels.
        Frames(1);
        Input.mousePosition = new Vector3(140, 100, 0);
        Frames(1);
        View(box, 45, -90, 2); // the mouse is no finger without emulation
        t.itsEmulateTouchWithMouse = true;
        // This frame registers the press under emulation. The later 40-pixel move from 140 to 180
        // then turns yaw by 40 × 0.5 = 20, from 45 to 65.
        Frames(1);
        Input.mousePosition = new Vector3(180, 100, 0);
        Frames(1);
        Input.mouseButtons[0] = false;
        View(box, 65, -90, 2);

        // Two fingers moving 10 pixels right together pan instead of orbit. With sensitivity 0.1
        // this gives one unit to the camera's left, turned by the yaw of 65 only, while the angles
        // and zoom stay as before.
        Touches((400, 300, 10, 0), (600, 300, 10, 0));
        Assert.True(Vector3.Distance(box.itsPanningOffset, Quaternion.Euler(0, 65, 0) * Vector3.left) < 1e-4f, box.itsPanningOffset.ToString());
        View(box, 65, -90, 2);
    }

    [Fact]
    public void J13_FloorSwitchInOrbitView()
    {
        HoverModeTouch2 f = null;
        Orbit_Box box = null;
        Engine.Build(() =>
        {
            box = Cam(new GameObject("Target").transform, 10, 1, 100);
            f = Add<HoverModeTouch2>();
            f.orbitCam = box.gameObject;
            f.FirstFloorCamSetting3 = Preset(box, "First", 10, 20, 15);
            f.GroundFloorSetting2 = Preset(box, "Ground", -30, 40, 25);
            // The default preset has no target and asks for zoom 500. The box keeps the ground
            // target and limits the zoom to its maximum of 100.
            f.defaultCamSetting = Preset(box, "Default", 90, 60, 500, false);
        });
        // The first-floor preset is applied at start, with only the first-floor wall cap shown.
        Frames(1);
        Assert.Equal("FirstTarget", box.itsTarget.name);
        View(box, 10, 20, 15);
        Caps(f, true, false, false);

        // Switching floors applies that preset and brings the fader back.
        Press(f.ClickOnGroundFloor);
        Frames(1);
        Assert.Equal("GroundTarget", box.itsTarget.name);
        View(box, -30, 40, 25);
        Caps(f, false, true, false);
        Assert.True(f.fader.gameObject.activeSelf);

        Press(f.ClickOnDefault);
        Frames(1);
        Assert.Equal("GroundTarget", box.itsTarget.name); // a preset without target keeps it
        View(box, 90, 60, 100); // zoom within the preset's limits
        Caps(f, false, false, true);

        // A non-zero offset lets the basement click show that it clears panning while leaving the
        // caps as the default view set them.
        box.itsPanningOffset = new Vector3(1, 2, 3);
        Press(f.ClickOnBasement);
        Frames(1);
        Assert.Equal(Vector3.zero, box.itsPanningOffset);
        Caps(f, false, false, true);
        Seconds(1.6f);
        Assert.False(f.fader.gameObject.activeSelf);
    }

    static void Caps(HoverModeTouch2 f, bool wallFirst, bool wallGround, bool ceilings)
    {
        // Both ceiling caps are expected to share one flag, so they are always asserted shown or
        // hidden together.
        Assert.Equal(new[] { wallFirst, wallGround, ceilings, ceilings },
            new[] { f.wallCapFirstFloor, f.wallCapGroundFloor, f.ceilingCapFirstFloor, f.ceilingCapGroundFloor }.Select(g => g.activeSelf));
    }

    [Fact]
    public void J14_BuildingOverview()
    {
        MultipleBuildings m = null;
        Orbit_Box box = null;
        HoverModeBuildingIndex pick = null;
        Engine.Build(() =>
        {
            box = Cam(new GameObject("Target").transform, 10, 1, 200);
            m = Add<MultipleBuildings>();
            m.orbitCam = box.gameObject;
            m.defaultOrbitCamSettings = Preset(box, "Overview", 0, 45, 80);
            // The default target is the overview preset's own target object.
            m.defaultTarget = m.defaultOrbitCamSettings.GetComponent<Orbit_Box_CamSettings>().itsTarget.gameObject;
            m.building = new[] { 0, 1 }.Select(i =>
            {
                GameObject s = Preset(box, "B" + i, 90 * i, 30, 40);
                return new IndividualBuildings { cameraSettings = s, target = s.GetComponent<Orbit_Box_CamSettings>().itsTarget.gameObject };
            }).ToArray();
            // The building buttons start flattened to zero height, which is the closed state.
            m.buttonParent.transform.localScale = new Vector3(1, 0, 1);
            pick = new GameObject("B1Collider").AddComponent<HoverModeBuildingIndex>();
            pick.multi = m;
            pick.index = 1;
        });
        Frames(1);
        View(box, 0, 45, 80);
        // At start the default target is moved from the preset's height 1 to 25.
        Assert.Equal(25, m.defaultTarget.transform.localPosition.y);

        // Picking building 1 makes its preset current. After that, the exterior slider moves only
        // that building's target; building 0's target stays at height 1.
        pick.gameObject.SendMessage("OnMouseDown");
        m.exteriorSlider.value = 33;
        Frames(1);
        Assert.Equal("B1Target", box.itsTarget.name);
        Assert.Equal(33, m.building[1].target.transform.localPosition.y);
        Assert.Equal(1, m.building[0].target.transform.localPosition.y);
        View(box, 90, 30, 40);

        // The first DefaultView opens the buttons to full scale within 0.5 s. From then on the
        // slider moves the default target instead of the building's.
        Press(m.DefaultView);
        Seconds(0.5f);
        Assert.Equal(Vector3.one, m.buttonParent.transform.localScale);
        m.exteriorSlider.value = 12;
        Frames(1);
        Assert.Equal(33, m.building[1].target.transform.localPosition.y); // closed: no longer follows
        Assert.Equal(12, m.defaultTarget.transform.localPosition.y);
        // A second DefaultView flattens the buttons again and restores the overview preset.
        Press(m.DefaultView);
        Seconds(0.5f);
        Assert.Equal(new Vector3(1, 0, 1), m.buttonParent.transform.localScale);
        View(box, 0, 45, 80);
    }

    [Fact]
    public void J15_ExteriorOrbitControls()
    {
        ExteriorOrbitSetting e = null;
        Orbit_Box box = null;
        Engine.Build(() =>
        {
            box = Cam(new GameObject("Target").transform, 10, 1, 100);
            Fingers(box);
            e = Add<ExteriorOrbitSetting>();
            e.orbitCam = box.gameObject;
            e.defaultSetting = Preset(box, "Default", 15, 30, 40);
            // These states are the opposite of what is asserted right after Build, which shows the
            // component resets them while the scene is built.
            e.TwoDMap.SetActive(true);
            e.locationButton.SetActive(false);
            e.exteriorSlider.SetActive(false);
        });
        GameObject[] mapOn = { e.testRawImage, e.googleMapButton, e.TwoDMap, e.BackButton };
        GameObject[] mapOff = { e.crmButton, e.interactiveButton, e.locationButton };
        Assert.True(e.exteriorSlider.activeSelf && e.locationButton.activeSelf && !e.TwoDMap.activeSelf);
        Assert.True(e.fader.gameObject.activeSelf);
        Frames(1);
        View(box, 15, 30, 40);
        Seconds(1.6f);
        Assert.False(e.fader.gameObject.activeSelf);

        // While the pointer is over the controls, a drag leaves the camera still. After
        // OnPointerExit, the same drag of (20, 20) turns yaw by 10 and pitch down by 10.
        e.OnPointerEnter();
        Drag(20, 20);
        View(box, 15, 30, 40);
        e.OnPointerExit();
        Drag(20, 20);
        View(box, 25, 20, 40);

        // OpenMap and CloseMap switch the two lists in opposite directions.
        Press(e.OpenMap);
        Assert.True(mapOn.All(g => g.activeSelf) && mapOff.All(g => !g.activeSelf));
        Press(e.CloseMap);
        Assert.True(mapOn.All(g => !g.activeSelf) && mapOff.All(g => g.activeSelf));

        // Re-enabling shows the fader and, after one frame, returns the camera to the default
        // preset.
        e.gameObject.SetActive(false);
        e.gameObject.SetActive(true);
        Assert.True(e.fader.gameObject.activeSelf);
        Frames(1);
        View(box, 15, 30, 40);
    }

    [Fact]
    public void J16_ExteriorBuildingPanel()
    {
        ExteriorToInterior hera = null, pool = null;
        Engine.Build(() =>
        {
            // Both components share one panel, touch object and pan slider, and differ only in
            // their object. A click on the object named Pool leaves the panel shut and the input
            // on.
            hera = Add<ExteriorToInterior>("HeraFront");
            hera.InteractiveBuildingPanel.SetActive(false);
            // The panel starts hidden and squashed to zero width.
            hera.InteractiveBuildingPanel.transform.localScale = new Vector3(0, 1, 1);
            hera.KgfTouch.AddComponent<Orbit_Box_Touch>();
            hera.SliderPanOrbit.AddComponent<KgfSliderPan>();
            pool = new GameObject("Pool").AddComponent<ExteriorToInterior>();
            pool.InteractiveBuildingPanel = hera.InteractiveBuildingPanel;
            pool.KgfTouch = hera.KgfTouch;
            pool.SliderPanOrbit = hera.SliderPanOrbit;
        });
        GameObject panel = hera.InteractiveBuildingPanel;
        var touch = hera.KgfTouch.GetComponent<Orbit_Box_Touch>();
        var pan = hera.SliderPanOrbit.GetComponent<KgfSliderPan>();
        Frames(1);
        pool.gameObject.SendMessage("OnMouseDown");
        Seconds(0.5f);
        Assert.False(panel.activeSelf);
        Assert.True(touch.enabled && pan.enabled);

        // This click opens the panel to full scale within 0.5 s and turns both orbit inputs off
        // while it is shown.
        hera.gameObject.SendMessage("OnMouseDown");
        Seconds(0.5f);
        Assert.True(panel.activeSelf);
        Assert.Equal(Vector3.one, panel.transform.localScale);
        Assert.False(touch.enabled || pan.enabled);

        // OnClose turns the inputs back on at once, while the panel takes about 0.5 s to squash
        // back to zero width.
        Press(hera.OnClose);
        Assert.True(touch.enabled && pan.enabled);
        Seconds(0.5f);
        Assert.Equal(new Vector3(0, 1, 1), panel.transform.localScale);
    }
}
