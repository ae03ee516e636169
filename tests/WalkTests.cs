// J19-J23: walk mode, walk to a hotspot, walk <-> virtual tour, virtual tour, guided auto-walk.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>
/// Fields declared further down are filled by BuildNav and BuildAutoWalk within one test and read
/// by that test's assertions.
/// </summary>
public class WalkTests : EngineTest
{
    /// <summary>SwitchPlatform started a frame earlier (it lives in the Home scene).</summary>
    static void Platform(bool android)
    {
        // Android sets isAndroid and clears isStandAlone; otherwise the two flags are reversed.
        Engine.Build(() =>
        {
            var p = Add<SwitchPlatform>();
            p.isAndroid = android;
            p.isStandAlone = !android;
        });
        Frames(1);
    }

    /// <summary>Walk root: touch player (tagged Player, NavMeshAgent, collider, camera child with skybox).</summary>
    static WalkModeTouch Walk(params Vector3[] spawns)
    {
        var w = new GameObject("WalkMode").AddComponent<WalkModeTouch>();
        var player = Child(w.gameObject, "PlayerTouch");
        player.tag = "Player";
        player.AddComponent<NavMeshAgent>();
        player.AddComponent<BoxCollider>();
        Child(player, "Camera").AddComponent<Skybox>();
        w.PlayerTouch = player.transform;
        // Seven skybox materials, sky0 to sky6. The floor tests expect entry 0 for Floor6 and
        // entry 4 for Floor21.
        w.skyBoxView = Enumerable.Range(0, 7).Select(i => new Material("sky" + i)).ToArray();
        w.Position = spawns;
        // Spawn i gets yaw 90·i. For example, two spawns give yaws 0 and 90, and J19 asserts yaw
        // 90 at the second spawn.
        w.Rotation = spawns.Select((s, i) => new Vector3(0, 90 * i, 0)).ToArray();
        // ind defaults to 1, 2, 3, … per spawn. J19 overrides it to check which room index each
        // spawn yields.
        w.ind = spawns.Select((s, i) => i + 1).ToArray();
        return Inspector.Fill(w);
    }

    /// <summary>Virtual tour root with three renders; the stand-alone camera orbits defaultTarget.</summary>
    static VirtualTourModeTouch Tour()
    {
        var vt = Add<VirtualTourModeTouch>("VirtualTourMode");
        vt.virtualTourCameraAndroid.gameObject.AddComponent<Skybox>();
        vt.virtualTourCameraAndroid.gameObject.AddComponent<Orbit_Box>();
        // Only the stand-alone camera gets its orbit target set, to defaultTarget.
        vt.virtualTourCameraStandAlone.gameObject.AddComponent<Orbit_Box>().itsTarget = vt.defaultTarget;
        vt.sphere.AddComponent<MeshRenderer>();
        vt.skyBoxView = Enumerable.Range(0, 7).Select(i => new Material("view" + i)).ToArray();
        // Render i starts at horizontal 40·i and vertical 10·i. Render 2 therefore gives 80 and
        // 20, the yaw and pitch J22 expects on the stand-alone camera.
        vt.Renders = Enumerable.Range(0, 3).Select(i => new VTRenders
        {
            target = new GameObject("RenderTarget" + i).transform,
            skyBoxRender = new Material("render" + i),
            horizontalStartValue = 40 * i,
            verticalStartValue = 10 * i
        }).ToArray();
        return vt;
    }

    static SetNavMeshTarget Hotspot()
    {
        var s = Add<SetNavMeshTarget>("Hotspot");
        // The hotspot stands at (6,0,8). The tween walk in J20 ends at positiontouch (6,1.6,8),
        // while the NavMesh walk ends at this transform position.
        s.transform.position = new Vector3(6, 0, 8);
        s.gameObject.AddComponent<MeshRenderer>();
        s.gameObject.AddComponent<MeshCollider>();
        var pulse = s.gameObject.AddComponent<ScaleWalkHotspots>();
        // Pulse settings: scale 1, zoom 1.2, factor 2. J20 expects local scale above 1.19 after 25
        // frames and below 1.05 after 50.
        pulse.scale = 1;
        pulse.zoom = 1.2f;
        pulse.factor = 2;
        // index 3 is expected to become WalkModeToVirtualMode.index when this hotspot is clicked.
        s.index = 3;
        s.positiontouch = new Vector3(6, 1.6f, 8);
        s.rotation = new Vector3(0, 90, 0);
        s.isRotating = true;
        return s;
    }

    [Fact]
    public void J19_WalkModeSpawnInstructionsOnceThenFade()
    {
        Platform(false);
        HomeScene.isTouch = true;
        CRMUI.floorNumber = "Floor6";
        WalkModeTouch w = null;
        ClickWalkIcon start = null, room = null;
        Engine.Build(() =>
        {
            w = Walk(new Vector3(1, 0, 1), new Vector3(5, 0, 2));
            // With ind {0,3}, the expected WalkModeToVirtualMode.index is one below the chosen
            // entry: 3 gives 2 for the room spawn, and 0 gives −1 for the start spawn.
            w.ind = new[] { 0, 3 };
            start = Add<ClickWalkIcon>();
            room = Add<ClickWalkIcon>();
            room.index = 1;
        });
        Frames(1);
        Assert.Same(w.skyBoxView[0], w.PlayerTouch.GetChild(0).GetComponent<Skybox>().material);
        // Off Android, the cutout view is active at local (0,-2,0); the Android test expects it
        // switched off.
        Assert.Equal(new Vector3(0, -2, 0), w.cutoutView.transform.localPosition);
        Assert.True(w.cutoutView.activeSelf && w.cutoutCollider.activeSelf && w.WalkCanvas.activeSelf && w.leftJoystick.activeSelf);

        Click(room.gameObject, room.OnClick);
        Frames(1);
        Assert.Equal(new Vector3(5, 0, 2), w.PlayerTouch.position);
        Assert.Equal(90f, w.PlayerTouch.eulerAngles.y, 2);
        Assert.Equal(2, WalkModeToVirtualMode.index);
        Assert.True(WalkRoomIndex.isEntryActivated);
        // Choosing a room spawn shows the walk instructions and hides WalkCanvas.
        Assert.True(w.walkInstructionParent.activeSelf);
        Assert.False(w.WalkCanvas.activeSelf);
        // The instructions are still up at 14.5 s and gone by 15.5 s. The fader is then fading
        // out, with alpha below 1, and the settings button and both joysticks appear.
        Seconds(14.5f);
        Assert.True(w.walkInstructionParent.activeSelf);
        Seconds(1);
        Assert.False(w.walkInstructionParent.activeSelf);
        Assert.True(w.fader.gameObject.activeSelf && w.fader.color.a < 1);
        Assert.True(w.SettingsButtonAndroid.activeSelf && w.leftJoystick.activeSelf && w.rightJoystick.activeSelf);
        Seconds(1.6f);
        // 1.6 s later the fader object itself is deactivated.
        Assert.False(w.fader.gameObject.activeSelf);

        // Check: a spawn whose ind gives -1 is the starting point, room entry off; no instructions again.
        Click(start.gameObject, start.OnClick);
        Frames(1);
        Assert.Equal(new Vector3(1, 0, 1), w.PlayerTouch.position);
        Assert.Equal(-1, WalkModeToVirtualMode.index);
        Assert.False(WalkRoomIndex.isEntryActivated);
        Assert.False(w.walkInstructionParent.activeSelf);
        // The start spawn does not bring the instructions back, but the fader still runs.
        Assert.True(w.fader.gameObject.activeSelf);
    }

    [Fact]
    public void J19_SingleSpawnOnEnableFloorBandsAndCutoutOff()
    {
        Platform(true);
        CRMUI.floorNumber = "Floor21";
        WalkModeTouch w = null;
        Engine.Build(() => w = Walk(new Vector3(3, 0, 4)));
        Frames(1);
        // Floor21 selects skyBoxView[4]; on Android the cutout view and its collider are both off.
        Assert.Same(w.skyBoxView[4], w.PlayerTouch.GetChild(0).GetComponent<Skybox>().material);
        Assert.False(w.cutoutView.activeSelf || w.cutoutCollider.activeSelf);
        Assert.Equal(new Vector3(3, 0, 4), w.PlayerTouch.position);
        Assert.True(w.walkInstructionParent.activeSelf);

        w.cutoutView.SetActive(true);
        w.gameObject.SetActive(false);
        // Deactivating the walk root turns the cutout view off even after it was switched on by
        // hand.
        Assert.False(w.cutoutView.activeSelf);
        w.PlayerTouch.position = Vector3.zero;
        w.leftJoystick.SetActive(false);
        w.gameObject.SetActive(true);
        // Re-enabling puts the player back on the single spawn, overriding the manual move to
        // zero.
        Assert.Equal(new Vector3(3, 0, 4), w.PlayerTouch.position);
        Assert.False(w.walkInstructionParent.activeSelf);
        // On this re-enable the instructions are not shown again, and their scale is left at zero.
        Assert.Equal(Vector3.zero, w.walkInstructionParent.transform.localScale);
        Assert.True(w.fader.gameObject.activeSelf && w.leftJoystick.activeSelf && w.InteractiveButtonAndroid.activeSelf);
    }

    [Fact]
    public void J19_HintOrderWalkLookTeleportClick()
    {
        WalkInstruction hints = null;
        WalkModeTouch w = null;
        SetNavMeshTarget spot = null;
        Engine.Build(() =>
        {
            hints = Add<WalkInstruction>();
            // The circle hint starts off so the test can see ShowHotspot switch it on.
            hints.ClickOnCircleInstruction.SetActive(false);
            w = Walk();
            spot = Add<SetNavMeshTarget>();
        });
        Frames(1);
        GameObject walk = hints.walkJoystickInstruction, look = hints.lookUpDownInstruction;
        GameObject teleport = hints.teleportInstruction, circle = hints.ClickOnCircleInstruction;
        Assert.True(walk.activeSelf);
        Assert.False(look.activeSelf || teleport.activeSelf);

        // Hiding the look hint before the walk hint changes nothing. The hints only advance in the
        // order walk, look, teleport.
        hints.LookUpDownInstructionHide();
        Assert.True(walk.activeSelf);
        Assert.False(teleport.activeSelf);
        hints.WalkJoystickInstructionHide();
        Assert.False(walk.activeSelf);
        Assert.True(look.activeSelf);
        hints.LookUpDownInstructionHide();
        Assert.False(look.activeSelf);
        Assert.True(teleport.activeSelf);

        // The first ShowHotspot shows the hotspots and the glow icon and swaps the teleport hint
        // for the circle hint; the second call hides the hotspots again.
        w.ShowHotspot();
        Frames(1);
        Assert.True(w.WalkHotspots.activeSelf && w.GlowIcon.activeSelf);
        Assert.False(teleport.activeSelf);
        Assert.True(circle.activeSelf);
        // SendMessage invokes the component's OnMouseDown directly; clicking a SetNavMeshTarget
        // hides the circle hint.
        spot.SendMessage("OnMouseDown");
        Frames(1);
        Assert.False(circle.activeSelf);
        w.ShowHotspot();
        Assert.False(w.WalkHotspots.activeSelf || w.GlowIcon.activeSelf);
    }

    WalkModeTouch w;
    WalkModeNavMeshAgent nav;
    SetNavMeshTarget spot;

    /// <summary>
    /// Builds the walk root, the NavMesh walker and the pulsing hotspot without running a frame;
    /// callers advance time themselves.
    /// </summary>
    void BuildNav()
    {
        Engine.Build(() =>
        {
            w = Walk();
            nav = new GameObject("Nav").AddComponent<WalkModeNavMeshAgent>();
            nav.walkModeTouch = w;
            // The player camera gets a GaussianBlur, whose isBlurring flag Blurred reads.
            Inspector.Fill(nav).playerCamera.AddComponent<GaussianBlur>();
            spot = Hotspot();
        });
    }

    bool Blurred => nav.playerCamera.GetComponent<GaussianBlur>().isBlurring;

    [Fact]
    public void J20_WalkToHotspotBlursTurnsMovesAndHotspotHides()
    {
        BuildNav();
        Frames(25);
        Assert.True(spot.transform.localScale.x > 1.19f);
        Frames(25);
        // Over 50 frames the pulse grows past 1.19 and then shrinks back below 1.05, while the
        // renderer and collider stay enabled.
        Assert.True(spot.transform.localScale.x < 1.05f);
        Assert.True(spot.GetComponent<MeshRenderer>().enabled && spot.GetComponent<MeshCollider>().enabled);

        spot.SendMessage("OnMouseDown");
        Frames(1);
        Assert.Equal(3, WalkModeToVirtualMode.index);
        // The click takes the hotspot's index 3 and hides both joysticks straight away.
        Assert.False(w.leftJoystick.activeSelf || w.rightJoystick.activeSelf);
        Seconds(0.6f);
        Assert.True(Blurred);
        // At 0.6 s the view is blurred, but the player has not moved yet.
        Assert.Equal(Vector3.zero, w.PlayerTouch.position);
        Seconds(2);
        // By 2.6 s the player stands on positiontouch (6,1.6,8) with yaw 90, the blur is off and
        // the joysticks are back.
        Assert.Equal(new Vector3(6, 1.6f, 8), w.PlayerTouch.position);
        Assert.Equal(90f, w.PlayerTouch.eulerAngles.y, 1);
        Assert.False(Blurred);
        Assert.True(w.leftJoystick.activeSelf && w.rightJoystick.activeSelf);
        // Once arrived, the hotspot's renderer and collider are both disabled.
        Assert.False(spot.GetComponent<MeshRenderer>().enabled || spot.GetComponent<MeshCollider>().enabled);
    }

    [Fact]
    public void J20_NavMeshPathReachesTargetAndNoTargetDoesNothing()
    {
        BuildNav();
        Frames(1);
        // Check: without a target neither way of walking starts.
        nav.GoToNavMeshTarget();
        // No target has been assigned in this test, so neither the GoToNavMeshTarget call nor the
        // startTweenNavigation flag moves the player or blurs the view over 2 s.
        WalkModeNavMeshAgent.startTweenNavigation = true;
        Seconds(2);
        Assert.True(w.leftJoystick.activeSelf);
        Assert.False(Blurred);
        Assert.Equal(Vector3.zero, w.PlayerTouch.position);

        WalkModeNavMeshAgent.target = spot.gameObject;
        // Setting the static target and the startNavigation flag starts the path walk, which hides
        // the left joystick within one frame.
        WalkModeNavMeshAgent.startNavigation = true;
        Frames(1);
        Assert.False(w.leftJoystick.activeSelf);
        Seconds(1);
        Assert.NotEqual(Vector3.zero, w.PlayerTouch.position);
        // After 1 s the player has left the origin but has not arrived, and the joystick is still
        // hidden.
        Assert.False(w.leftJoystick.activeSelf);
        Seconds(2.5f);
        // The path walk ends on the hotspot's transform position (6,0,8), not on positiontouch.
        Assert.Equal(spot.transform.position, w.PlayerTouch.position);
        Assert.True(w.leftJoystick.activeSelf && w.rightJoystick.activeSelf);
    }

    [Fact]
    public void J21_RoomEntryOpensRenderExitResetsBackToWalkInRoom()
    {
        Platform(false);
        WalkModeToVirtualMode toVt = null;
        VirtualTourToWalkMode toWalk = null;
        VirtualTourModeTouch vt = null;
        Click3DHotspot plan = null;
        GameObject[] rooms = new GameObject[2], entries = new GameObject[2], exits = new GameObject[2];
        Engine.Build(() =>
        {
            Tagged("HomeUI");
            w = Walk(new Vector3(1, 0, 1), new Vector3(2, 0, 2));
            toVt = w.PlayerTouch.gameObject.AddComponent<WalkModeToVirtualMode>();
            toVt.walkMode = w;
            toVt.roomColliders = new RoomColliders[2];
            for (int i = 0; i < 2; i++)
            {
                rooms[i] = new GameObject("Room" + i);
                entries[i] = Tagged("Entry");
                // Each entry is tagged Entry and carries its room index i. Each exit is tagged
                // Exit and starts inactive.
                entries[i].AddComponent<WalkRoomIndex>().index = i;
                exits[i] = Tagged("Exit");
                exits[i].SetActive(false);
                // Room i sends the player back to (10·i,0,5) with yaw 45, and resets to
                // returnIndex 0.
                toVt.roomColliders[i] = new RoomColliders
                {
                    room = rooms[i], entryCollider = entries[i].AddComponent<BoxCollider>(), exitCollider = exits[i].AddComponent<BoxCollider>(),
                    returnIndex = 0, position = new Vector3(10 * i, 0, 5), rotation = new Vector3(0, 45, 0)
                };
            }
            Inspector.Fill(toVt);
            vt = Tour();
            toWalk = vt.gameObject.AddComponent<VirtualTourToWalkMode>();
            toWalk.virtualTourMode = vt;
            Inspector.Fill(toWalk);
            plan = Add<Click3DHotspot>();
            // The mode buttons switch the scene roots (as InteractiveFeatures and SceneStart do).
            toVt.virtualTourButton.onClick.AddListener(() => { w.gameObject.SetActive(false); vt.gameObject.SetActive(true); });
            toWalk.walkModeButton.onClick.AddListener(() => { vt.gameObject.SetActive(false); w.gameObject.SetActive(true); });
            // The tour root starts inactive, so only the walk root runs in the first frame.
            vt.gameObject.SetActive(false);
        });
        Frames(1);
        Collider playerCollider = w.PlayerTouch.GetComponent<Collider>();

        // Entering room 1's trigger hides the other room and this entry, and shows this room's
        // exit.
        entries[1].SendMessage("OnTriggerEnter", playerCollider);
        Frames(1);
        Assert.False(rooms[0].activeSelf || entries[1].activeSelf);
        Assert.True(rooms[1].activeSelf && exits[1].activeSelf);

        Click(toVt.virtualTourButton.gameObject, toVt.GoToVirtualTour);
        Frames(1);
        Assert.False(w.gameObject.activeSelf);
        Assert.True(vt.sphere.activeSelf);
        // After room 1 was entered, the tour is expected to open on Renders[2]. The walk hand-off
        // button is shown, while the back button and the hover canvas stay hidden.
        Assert.Same(vt.Renders[2].skyBoxRender, vt.sphere.GetComponent<Renderer>().material);
        Assert.True(vt.virtualToWalk.activeSelf);
        Assert.False(vt.BackButtonAndroid.activeSelf || vt.virtualTourCanvas.activeSelf);

        Click(toWalk.walkModeButton.gameObject, toWalk.GoToWalkMode);
        Frames(1);
        Assert.False(vt.gameObject.activeSelf || vt.sphere.activeSelf);
        // Returning to walk puts the player at room 1's position: 10×1 gives (10,0,5), with yaw
        // 45. The room state from the entry is kept.
        Assert.Equal(new Vector3(10, 0, 5), w.PlayerTouch.position);
        Assert.Equal(45f, w.PlayerTouch.eulerAngles.y, 1);
        Assert.False(rooms[0].activeSelf || entries[1].activeSelf);
        Assert.True(rooms[1].activeSelf && exits[1].activeSelf);

        // Only an Exit-tagged collider resets the rooms.
        w.PlayerTouch.SendMessage("OnTriggerEnter", entries[0].GetComponent<Collider>());
        Assert.False(rooms[0].activeSelf);
        w.PlayerTouch.SendMessage("OnTriggerEnter", exits[1].GetComponent<Collider>());
        // The exit resets the index to the room's returnIndex 0, reactivates all rooms and
        // entries, and deactivates all exits.
        Assert.Equal(0, WalkModeToVirtualMode.index);
        Assert.True(rooms.Concat(entries).All(g => g.activeSelf));
        Assert.DoesNotContain(exits, g => g.activeSelf);

        // Check: from the plan's render (Index 0) going back to walk sends to the start spawn.
        Click(toVt.virtualTourButton.gameObject, toVt.GoToVirtualTour);
        Frames(1);
        // The plan hotspot keeps its default index.
        plan.SendMessage("OnMouseDown");
        Frames(1);
        Click(toWalk.walkModeButton.gameObject, toWalk.GoToWalkMode);
        Frames(1);
        // From the plan render, walk resumes on spawn 0 at (1,0,1) with index −1, and all rooms
        // are active.
        Assert.Equal(new Vector3(1, 0, 1), w.PlayerTouch.position);
        Assert.Equal(-1, WalkModeToVirtualMode.index);
        Assert.True(rooms.All(g => g.activeSelf));
    }

    [Fact]
    public void J22_HotspotOpensRenderBackReturnsDragTurns()
    {
        Platform(false);
        CRMUI.floorNumber = "Floor9";
        VirtualTourModeTouch vt = null;
        Click3DHotspot spot = null;
        Engine.Build(() =>
        {
            vt = Tour();
            spot = Add<Click3DHotspot>();
            spot.index = 2;
            vt.virtualTourCameraAndroid.gameObject.AddComponent<VirtualTourTouchPan>();
        });
        Frames(1);
        // Floor9 selects skyBoxView[1] for the Android camera's skybox.
        Assert.Same(vt.skyBoxView[1], vt.virtualTourCameraAndroid.GetComponent<Skybox>().material);
        Assert.True(vt.virtualTourCanvas.activeSelf && vt.gyroTopView.gameObject.activeSelf && vt.hotspotsParent.activeSelf);
        Assert.False(vt.InteractiveButtonAndroid.activeSelf);
        Click(vt.virtualTourCanvas, vt.ClickHoverInstruction);
        Assert.False(vt.virtualTourCanvas.activeSelf);
        // ClickHoverInstruction swaps the hover canvas for the Interactive button.
        Assert.True(vt.InteractiveButtonAndroid.activeSelf);

        spot.SendMessage("OnMouseDown");
        Frames(1);
        Assert.True(VirtualTourInstruction.tapOnHotspotbool);
        // Opening hotspot 2 hides the top view, the hotspots and the fixed assets, and shows the
        // render sphere and the back button.
        Assert.False(vt.gyroTopView.gameObject.activeSelf || vt.hotspotsParent.activeSelf || vt.FixedAssets.activeSelf);
        Assert.True(vt.sphere.activeSelf && vt.BackButtonAndroid.activeSelf);
        Assert.Same(vt.Renders[2].skyBoxRender, vt.sphere.GetComponent<Renderer>().material);
        Frames(1);
        Vector3 look = vt.virtualTourCameraStandAlone.eulerAngles;
        // One frame later the stand-alone camera faces render 2's start values: yaw 40×2=80 and
        // pitch 10×2=20.
        Assert.Equal(80f, look.y, 1);
        Assert.Equal(20f, look.x, 1);

        Transform pan = vt.virtualTourCameraAndroid;
        // A drag by (+640,+200) pixels is expected to give yaw 90 with pitch still 0. A following
        // drag by −320 pixels is expected to give yaw 45.
        Input.touches = new[] { new Touch { position = new Vector2(100, 300), phase = TouchPhase.Began } };
        Frames(1);
        Input.touches = new[] { new Touch { position = new Vector2(740, 500), phase = TouchPhase.Moved } };
        Frames(1);
        Assert.Equal(90f, pan.localEulerAngles.y, 1);
        Assert.Equal(0f, pan.localEulerAngles.x, 1);
        Input.touches = new[] { new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began } };
        Frames(1);
        Input.touches = new[] { new Touch { position = new Vector2(80, 300), phase = TouchPhase.Moved } };
        Frames(1);
        Assert.Equal(45f, pan.localEulerAngles.y, 1);

        Click(vt.BackButtonAndroid, vt.VirtualTourBack);
        // Back hides the render, the back button and the stand-alone camera, and restores the top
        // view, the hotspots and the fixed assets.
        Assert.False(vt.sphere.activeSelf || vt.BackButtonAndroid.activeSelf || vt.virtualTourCameraStandAlone.gameObject.activeSelf);
        Assert.True(vt.gyroTopView.gameObject.activeSelf && vt.hotspotsParent.activeSelf && vt.FixedAssets.activeSelf);
    }

    [Fact]
    public void J22_FbxRenderOnAndroidAndLaterOpeningFades()
    {
        Platform(true);
        VirtualTourModeTouch vt = null;
        Click3DHotspot spot = null;
        Engine.Build(() =>
        {
            vt = Tour();
            // In FBX mode, render 1's target is placed at (3,0,4) and the top view at (0,20,0), so
            // both camera moves can be seen.
            vt.isUsingFbxToRender = true;
            vt.Renders[1].target.position = new Vector3(3, 0, 4);
            vt.gyroTopView.position = new Vector3(0, 20, 0);
            spot = Add<Click3DHotspot>();
            spot.index = 1;
        });
        Frames(1);
        vt.ClickHoverInstruction();
        spot.SendMessage("OnMouseDown");
        Frames(1);
        // Opening the render moves the Android camera onto the render target and swaps the wall
        // cap for the ceiling cap.
        Assert.Equal(new Vector3(3, 0, 4), vt.virtualTourCameraAndroid.position);
        Assert.True(vt.CeilingCapFirstFloor.activeSelf && vt.Views.activeSelf && vt.FixedAssets.activeSelf);
        Assert.False(vt.WallCapFirstFloor.activeSelf);
        vt.VirtualTourBack();
        // Back returns the camera to the top view position and swaps the caps back.
        Assert.Equal(new Vector3(0, 20, 0), vt.virtualTourCameraAndroid.position);
        Assert.True(vt.WallCapFirstFloor.activeSelf);
        Assert.False(vt.CeilingCapFirstFloor.activeSelf || vt.Views.activeSelf);

        vt.gameObject.SetActive(false);
        vt.gameObject.SetActive(true);
        // Re-enabling the tour root skips the hover canvas and shows the fader and both buttons.
        Assert.False(vt.virtualTourCanvas.activeSelf);
        Assert.True(vt.fader.gameObject.activeSelf && vt.InteractiveButtonAndroid.activeSelf && vt.SettingsButtonAndroid.activeSelf);
    }

    /// <summary>
    /// Object tagged ButtonParent, expected hidden while the auto-walk intro is up.
    /// </summary>
    GameObject buttons;

    AutoWalk BuildAutoWalk()
    {
        AutoWalk a = null;
        Engine.Build(() =>
        {
            buttons = Tagged("ButtonParent");
            a = Add<AutoWalk>();
            a.OrbitCamera.gameObject.AddComponent<Orbit_Box>();
            // Path 0 has one segment from the default start (zero) to (0,0,5), turning to 90. Path
            // 1 starts facing 180 and runs from (10,0,0) to (10,0,5), turning to 270. Every delay
            // is 1.
            a.CamPath = new[]
            {
                new CameraPaths { noOfPath = new[] { new NoOfPath { EndPoint = new Vector3(0, 0, 5), AngleOfTurn = 90, PathDelay = 1, AngleDelay = 1 } } },
                new CameraPaths
                {
                    initPlayerRotation = new Vector3(0, 180, 0),
                    noOfPath = new[] { new NoOfPath { StartPoint = new Vector3(10, 0, 0), EndPoint = new Vector3(10, 0, 5), AngleOfTurn = 270, PathDelay = 1, AngleDelay = 1 } }
                }
            };
            // The target is parked at (-1,-1,-1), so any move before the intro is dismissed would
            // show.
            a.TargetForPath.transform.position = new Vector3(-1, -1, -1);
        });
        return a;
    }

    [Fact]
    public void J23_GuidedAutoWalkIntroPathsFadesAndLoops()
    {
        AutoWalk a = BuildAutoWalk();
        Transform target = a.TargetForPath.transform;
        Frames(1);
        Assert.True(a.autoWalkCanvas.activeSelf);
        Assert.False(a.miniMapButtonAndroid.activeSelf || buttons.activeSelf);
        Seconds(3);
        // While the intro is up, the walk does not start.
        Assert.Equal(new Vector3(-1, -1, -1), target.position);

        Click(a.autoWalkCanvas, a.ClickHoverInstruction);
        Assert.False(a.autoWalkCanvas.activeSelf);
        Assert.True(a.miniMapButtonAndroid.activeSelf && buttons.activeSelf);
        Seconds(1);
        // 1 s after dismissal, the target is on path 0's start under a fade that is still mostly
        // dark.
        Assert.Equal(Vector3.zero, target.position);
        Assert.True(a.fadeImage.color.a > 0.5f);
        Seconds(2.5f);
        // At 3.5 s the target has reached (0,0,5), and the fade is almost clear.
        Assert.Equal(new Vector3(0, 0, 5), target.position);
        Assert.True(a.fadeImage.color.a < 0.05f);
        Seconds(2);
        // At 5.5 s the segment's turn to 90 is done.
        Assert.Equal(90f, target.eulerAngles.y, 1);
        Seconds(6.2f);
        Assert.True(a.fadeImage.color.a > 0.5f);
        Seconds(0.5f);
        // Around 11.7 s the fade darkens again. By 12.2 s the target has jumped to path 1's start,
        // facing its initPlayerRotation of 180.
        Assert.Equal(new Vector3(10, 0, 0), target.position);
        Assert.Equal(180f, target.eulerAngles.y, 1);
        Seconds(3.5f);
        Assert.Equal(new Vector3(10, 0, 5), target.position);
        Seconds(2);
        Assert.Equal(270f, target.eulerAngles.y, 1);
        Seconds(7);
        // After path 1's turn to 270, the walk loops back to path 0's start at yaw 0.
        Assert.Equal(Vector3.zero, target.position);
        Assert.Equal(0f, target.eulerAngles.y, 1);
    }

    [Fact]
    public void J23_MinimapPausesAndResumesAndSecondVisitStartsTour()
    {
        AutoWalk a = BuildAutoWalk();
        Frames(1);
        // No click: the intro closes by itself 15 s after the first enable and the tour starts.
        Seconds(15.1f);
        Assert.False(a.autoWalkCanvas.activeSelf);
        Assert.True(a.miniMapButtonAndroid.activeSelf && buttons.activeSelf);
        Seconds(1.5f);
        a.ScaleMinimap();
        Assert.True(a.mapOnAndroid.activeSelf);
        // ScaleMinimap swaps mapOffAndroid for mapOnAndroid straight away.
        Assert.False(a.mapOffAndroid.activeSelf);
        Seconds(0.5f);
        a.CloseMinimap();
        // Closing only 0.5 s in, while the map is still opening, leaves mapOnAndroid active.
        Assert.True(a.mapOnAndroid.activeSelf);
        // Check: a second map click while opening is ignored (it would pause again after closing).
        a.ScaleMinimap();
        Seconds(0.6f);
        Assert.Equal(0f, Time.timeScale);
        Vector3 paused = a.TargetForPath.transform.position;
        // Once the map is open, time is stopped with the target part-way along the first segment
        // (z between 0.1 and 4.9), and it stays put over 60 frames.
        Assert.InRange(paused.z, 0.1f, 4.9f);
        Frames(60);
        Assert.Equal(paused, a.TargetForPath.transform.position);

        a.CloseMinimap();
        // Closing restores timeScale 1 at once. After 1 s the minimap image is scaled to zero and
        // the target is moving again.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(a.mapOffAndroid.activeSelf);
        Assert.False(a.mapOnAndroid.activeSelf);
        Seconds(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Vector3.zero, a.miniMapImageAndroid.transform.localScale);
        Assert.NotEqual(paused, a.TargetForPath.transform.position);

        a.gameObject.SetActive(false);
        a.gameObject.SetActive(true);
        Assert.False(a.autoWalkCanvas.activeSelf);
        Assert.True(a.fadeImage.gameObject.activeSelf && a.miniMapButtonAndroid.activeSelf);
        // A second enable skips the intro and restarts the walk from path 0's start.
        Assert.Equal(Vector3.zero, a.TargetForPath.transform.position);

        // 5 s after a release the view faces the new segment's turn, or recentres after the last one.
        a.CamPath[0].noOfPath = new[] { new NoOfPath { AngleOfTurn = 90, PathDelay = 1, AngleDelay = 1 }, new NoOfPath { AngleOfTurn = 270, PathDelay = 1, AngleDelay = 1 } };
        Transform cam = a.OrbitCamera;
        cam.GetComponent<Orbit_Box>().itsTarget = a.TargetForPath.transform;
        // Presses mouse button 0, runs a frame, releases it, and runs another frame.
        void Tap() { Input.mouseButtonsDown[0] = true; Frames(1); Input.mouseButtonsUp[0] = true; Frames(1); }
        Seconds(2.5f);
        Tap();
        Seconds(5.1f);
        Assert.Equal(90f, cam.eulerAngles.y, 1);
        Seconds(1.9f);
        Tap();
        Seconds(5.1f);
        Assert.Equal(0f, cam.eulerAngles.y, 1);
    }
}
