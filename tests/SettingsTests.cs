// J17-J18: the exterior and layout settings panels, applied to the orbit camera, joysticks and
// first-person controller, and kept in PlayerPrefs.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its scene inside Engine.Build and advances time with Frames and Seconds. State
/// carried over between the two starts of one test lives in PlayerPrefs, and the second start reads
/// it back after Engine.Reset.
/// </summary>
public class SettingsTests : EngineTest
{
    /// <summary>
    /// Orbit camera whose four touch sensitivities are the baselines that the sensitivity slider is
    /// checked against; each Scene call replaces it.
    /// </summary>
    Orbit_Box box;
    SphereCollider hotspot;

    // The scene's orbit camera (sensitivity baselines) and a hotspot collider; inside Engine.Build.
    void Scene()
    {
        box = new GameObject("OrbitCam").AddComponent<Orbit_Box>();
        // Each axis gets its own baseline (0.5, 0.4, 0.1, 0.2). Sensitivities reads them back in
        // this same order, so each expected number maps to one axis.
        box.itsRotation.itsHorizontal.itsControlTouch.itsSensitivity = 0.5f;
        box.itsRotation.itsVertical.itsControlTouch.itsSensitivity = 0.4f;
        box.itsPanning.itsLeftRight.itsControlTouch.itsSensitivity = 0.1f;
        box.itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity = 0.2f;
        // The hotspot collider is expected to be disabled while a settings panel is open and
        // enabled again after saving.
        hotspot = new GameObject("Hotspot").AddComponent<SphereCollider>();
    }

    /// <summary>
    /// Clicks a freshly created GameObject named Button that has the given handler.
    /// </summary>
    static void Press(Action handler) => Click(new GameObject("Button"), handler);

    /// <summary>
    /// Compares in the order horizontal rotation, vertical rotation, left-right pan,
    /// forward-backward pan, to 4 decimal places. Fewer than four values checks only the leading
    /// axes.
    /// </summary>
    void Sensitivities(params float[] want)
    {
        var got = new[] { box.itsRotation.itsHorizontal, box.itsRotation.itsVertical, box.itsPanning.itsLeftRight, box.itsPanning.itsForwardBackward }
            .Select(a => a.itsControlTouch.itsSensitivity).ToArray();
        for (int i = 0; i < want.Length; i++) Assert.Equal(want[i], got[i], 4);
    }

    /// <summary>
    /// Wires the exterior panel to the orbit camera, touch orbit and left walk joystick, then runs
    /// one frame so the panel's first-frame set-up has happened before the test reads anything.
    /// </summary>
    ExteriorSettings StartExterior()
    {
        ExteriorSettings s = null;
        Engine.Build(() =>
        {
            Scene();
            s = Add<ExteriorSettings>();
            s.orbitCam = box.gameObject;
            s.orbitTouch.AddComponent<Orbit_Box_Touch>();
            s.walkLeftJoystick.AddComponent<TXJoystick>();
        });
        Frames(1);
        return s;
    }

    [Fact]
    public void J17_ExteriorSettings()
    {
        ExteriorSettings s = StartExterior();
        var touch = s.orbitTouch.GetComponent<Orbit_Box_Touch>();
        var joy = s.walkLeftJoystick.GetComponent<TXJoystick>();
        Assert.False(s.SettingsPanel.activeSelf);

        Press(s.OpenCloseSettings);
        Assert.True(s.SettingsPanel.activeSelf && s.SettingsParent.activeSelf);
        // While the panel is open, the hotspot, touch orbit and left joystick are all switched
        // off.
        Assert.False(hotspot.enabled || touch.enabled || s.leftJoystick.activeSelf);
        Seconds(0.3f);
        Assert.True(s.FaderImg.color.a >= 0.7f && s.FaderImg2.color.a >= 0.7f);

        s.volumeSlider.value = 0.8f;
        s.walkSpeedSlider.value = 2;
        // Sensitivity 3 scales every baseline: 0.5×3=1.5, 0.4×3=1.2, 0.1×3=0.3 and 0.2×3=0.6,
        // which are the values asserted after saving.
        s.sensitivitySlider.value = 3;
        Press(s.SaveSettings);
        Frames(1);
        Assert.Equal(0.8f, s.audioVolume.volume);
        Assert.Equal(3f, joy.axisY.speed);
        Sensitivities(1.5f, 1.2f, 0.3f, 0.6f);
        Assert.True(hotspot.enabled && touch.enabled && s.leftJoystick.activeSelf && s.rightJoystick.activeSelf);
        // Saving hides SettingsParent at once, and FaderImg2 stops catching raycasts while the
        // fade-out is still running.
        Assert.False(s.SettingsParent.activeSelf || s.FaderImg2.raycastTarget);
        Seconds(0.2f);
        Press(s.OpenCloseSettings); // still closing: no reopen
        Assert.True(hotspot.enabled && touch.enabled);
        // At 0.6 s after saving, the fade has finished: the panel and the static flag are off, and
        // the fader alpha has reached zero.
        Seconds(0.4f);
        Assert.False(s.SettingsPanel.activeSelf || ExteriorSettings.isSettingsOn);
        Assert.True(s.FaderImg.color.a <= 0);

        Press(s.OpenCloseSettings);
        // Reopening makes FaderImg2 a raycast target again.
        Assert.True(s.FaderImg2.raycastTarget);
        Press(s.LoadDefaultSettings);
        Frames(1);
        Assert.Equal(0.5f, s.audioVolume.volume);
        // Defaults are volume 0.5 and joystick speed 2.25, and the sensitivities are restored to
        // their baselines (factor 1).
        Assert.Equal(2.25f, joy.axisY.speed);
        Sensitivities(0.5f, 0.4f, 0.1f, 0.2f);
        Seconds(0.6f);
        // Loading defaults also closes the panel, without OpenCloseSettings being pressed.
        Assert.False(s.SettingsPanel.activeSelf);

        // A new start reads the saved values back into the sliders.
        Engine.Reset();
        s = StartExterior();
        // The expected values are the ones saved earlier, not the defaults loaded afterwards. So
        // PlayerPrefs outlives Engine.Reset, and LoadDefaultSettings is expected to leave the
        // stored values alone.
        Assert.Equal(new[] { 0.8f, 2f, 3f }, new[] { s.volumeSlider.value, s.walkSpeedSlider.value, s.sensitivitySlider.value });
        Assert.Equal(3f, s.walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed); // and applies them
        Sensitivities(1.5f, 1.2f, 0.3f, 0.6f);
    }

    LayoutSettings StartLayout()
    {
        LayoutSettings s = null;
        Engine.Build(() =>
        {
            Scene();
            s = Add<LayoutSettings>();
            s.orbitCam = box.gameObject;
            s.orbitTouch.AddComponent<Orbit_Box_Touch>();
            s.walkLeftJoystick.AddComponent<TXJoystick>();
            // The fly text starts below, at (0,-100,0), with zero scale. J18 expects it to pop to
            // (0,175,0) at full scale after a save and then return to exactly these values.
            s.flyTextSave.transform.localPosition = new Vector3(0, -100, 0);
            s.flyTextSave.transform.localScale = Vector3.zero;
        });
        Frames(1);
        return s;
    }

    [Fact]
    public void J18_LayoutSettings()
    {
        SwitchPlatform.standAlone = true; // with keyboard and mouse the joysticks stay hidden
        LayoutSettings s = StartLayout();
        var touch = s.orbitTouch.GetComponent<Orbit_Box_Touch>();
        var joy = s.walkLeftJoystick.GetComponent<TXJoystick>();

        Press(s.OpenCloseSettings);
        Assert.True(s.SettingsPanel.activeSelf && LayoutSettings.isSettingsOn);
        Assert.False(hotspot.enabled || touch.enabled);
        s.walkSpeedSlider.value = 3;
        s.sensitivitySlider.value = 2;
        // Unlike the exterior panel, no frame is run before the checks, so the layout panel is
        // expected to apply the values within the SaveSettings call itself.
        Press(s.SaveSettings);
        Assert.Equal(3f, joy.axisY.speed);
        Assert.Equal(3f, s.fpc.m_WalkSpeed);
        // Sensitivity 2 doubles the baselines: 1, 0.8, 0.2 and 0.4.
        Sensitivities(1f, 0.8f, 0.2f, 0.4f);
        Seconds(0.6f);
        Assert.Equal(new Vector3(0, 175, 0), s.flyTextSave.transform.localPosition);
        Assert.Equal(Vector3.one, s.flyTextSave.transform.localScale);
        // At 0.6 s the fly text is showing and the panel is still open, so the panel waits for the
        // fly text.
        Assert.True(s.SettingsPanel.activeSelf);
        Seconds(1f);
        Assert.Equal(new Vector3(0, -100, 0), s.flyTextSave.transform.localPosition);
        Assert.Equal(Vector3.zero, s.flyTextSave.transform.localScale);
        Assert.True(hotspot.enabled && touch.enabled);
        // Because standAlone is set, the left joystick stays hidden even after the hotspot and
        // touch orbit come back.
        Assert.False(s.leftJoystick.activeSelf);
        Seconds(0.5f);
        Assert.False(s.SettingsPanel.activeSelf || LayoutSettings.isSettingsOn);

        HomeScene.isTouch = true;
        Press(s.OpenCloseSettings);
        Press(s.LoadDefaultSettings);
        // Layout defaults put walk speed 1.5 on both the joystick and the first-person controller.
        Assert.Equal(1.5f, joy.axisY.speed);
        Assert.Equal(1.5f, s.fpc.m_WalkSpeed);
        Sensitivities(0.5f, 0.4f, 0.1f, 0.2f);
        Seconds(2.1f);
        // With HomeScene.isTouch set, both joysticks are shown once the panel has closed.
        Assert.True(s.leftJoystick.activeSelf && s.rightJoystick.activeSelf);
        Assert.False(s.SettingsPanel.activeSelf);

        // Closed by hand before the fly text is done, the panel stays closed.
        Press(s.OpenCloseSettings);
        s.sensitivitySlider.value = 2;
        Press(s.SaveSettings);
        // This second OpenCloseSettings closes the panel while the fly text from the save is still
        // running.
        Press(s.OpenCloseSettings);
        Seconds(2f);
        Assert.False(s.SettingsPanel.activeSelf || LayoutSettings.isSettingsOn);

        // A new start puts the saved walk speed (the default, stored) on the joystick and controller,
        // and the saved sensitivity on the orbit camera.
        Engine.Reset();
        s = StartLayout();
        Assert.Equal(1.5f, s.walkLeftJoystick.GetComponent<TXJoystick>().axisY.speed);
        Assert.Equal(1.5f, s.fpc.m_WalkSpeed);
        // These are the baselines doubled, from the sensitivity 2 saved just before the reset.
        Sensitivities(1f, 0.8f, 0.2f, 0.4f);
    }
}
