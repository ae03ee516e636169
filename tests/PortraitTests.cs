// J28-J31: the portrait app's home (HomeScenePotrait): its start, info panels and tower floor plans,
// and its scene switch and loading screen (EVBERELSceneSwitch, LoadingSceneHome).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>
/// Tests for the portrait home scene. BuildHome places HomeScenePotrait's panels off-screen at −800
/// or +800, with the discover panel in view at 0. StartHome registers and starts that layout, and
/// Press clicks a handler, then waits for slides to finish. Positions are read through X, where
/// panels partly pushed aside land at 400 or −400. Orientation, keys, prefs, quit requests and
/// opened URLs are static engine state, and Engine.Reset begins a fresh run. The scene builder
/// reassigns p, so p always refers to the latest built home.
/// </summary>
public class PortraitTests : EngineTest
{
    /// <summary>
    /// This field is set inside the scene builder, so after Engine.Reset or a scene load it refers
    /// to the new instance.
    /// </summary>
    HomeScenePotrait p;

    static float X(GameObject g) => g.transform.localPosition.x;
    /// <summary>
    /// Follows child indices from t in order; for example, Go(t, 0, 1) is the second child of the
    /// first child.
    /// </summary>
    static GameObject Go(Transform t, params int[] path) => path.Aggregate(t, (c, i) => c.GetChild(i)).gameObject;

    static void At(float x, params GameObject[] gs)
    {
        // Only x is meaningful to the tests; y and z are reset to zero.
        foreach (GameObject g in gs) g.transform.localPosition = new Vector3(x, 0, 0);
    }

    static GameObject Panel(string name, float x = 800)
    {
        // Panels made here start inactive and, unless given another x, off-screen right at 800.
        var g = new GameObject(name);
        At(x, g);
        g.SetActive(false);
        return g;
    }

    /// <summary>The portrait home as laid out: menu and info panels off-screen left (-800), tower
    /// panels off-screen right (+800), the discover panel in view.</summary>
    void BuildHome()
    {
        p = Add<HomeScenePotrait>();
        // An Image under the menu button lets J28 compare its sprite after each menu toggle.
        Child(p.menuButton, "icon").AddComponent<Image>();
        // A real Button lets J28 count the clicks that Escape triggers while the home loads.
        p.buttonInvoke.AddComponent<Button>();
        // The interactive panel's list is found later with GetComponentInChildren, and J30 expects
        // opening the panel to scroll it to the top.
        Child(Child(p.interactivePanel), "list").AddComponent<ScrollRect>();
        foreach (GameObject g in new[] { p.projectSpecsPanel, p.locationPanel, p.signatureDevelopersPanel })
            Child(g, "scroll").AddComponent<ScrollRect>();
        // Each field's Text is put under a new InputField, so tests can read the cleared text from
        // the parent InputField.
        foreach (Text t in Fields())
            t.transform.SetParent(new GameObject("field").AddComponent<InputField>().transform, false);
        At(-800, p.menuPanel, p.vrPanel, p.projectSpecsPanel, p.associatedPartners, p.galleryPanel, p.locationPanel,
            p.signatureDevelopersPanel, p.contactUsPanel);
        At(800, p.signaturePanel, p.autographPanel, p.monogramPanel, p.tajPanel, p.autographFloorPlanPanel,
            p.monogramFloorPlanPanel, p.interactivePanel);
        // The discover panel, menu panel, menu button and disclaimer are not in this list and keep
        // their active state.
        foreach (GameObject g in new[] { p.homeInstructions, p.vrPanel, p.quitParent, p.fakeBG, p.videoParent, p.backButtton,
            p.projectSpecsPanel, p.associatedPartners, p.galleryPanel, p.locationPanel, p.signatureDevelopersPanel,
            p.contactUsPanel, p.videoPanel, p.theResidencesGalleryPanel, p.signatureScrollView, p.autographScrollView,
            p.monogramScrollView, p.amenitiesScrollView, p.publicAreaScrollView, p.constructionUpdatesScrollView, p.signaturePanel,
            p.autographPanel, p.monogramPanel, p.tajPanel, p.autographFloorPlanPanel, p.monogramFloorPlanPanel,
            p.interactivePanel, p.enquireForm })
            g.SetActive(false);
    }

    /// <summary>
    /// The order is name, email, phone, query, which matches the typed values in J29.
    /// </summary>
    Text[] Fields() => new[] { p.senderName, p.senderEmail, p.senderPhoneNumber, p.senderQuery };

    void StartHome(Action extra = null)
    {
        // extra runs in the same builder after BuildHome, so it can add children to panels before
        // the scene starts.
        Engine.RegisterScene("PortraitHome", () => { BuildHome(); extra?.Invoke(); });
        Engine.Start("PortraitHome");
        // One frame lets the components' start code run before the test acts.
        Frames(1);
    }

    void Press(Action handler, float wait = 0.6f)
    {
        Click(p.gameObject, handler);
        // The default 0.6 s covers the slide animations; calls that check a state before any slide
        // pass a shorter wait.
        Seconds(wait);
    }

    /// <summary>A floor-plan image: child 0 the landscape view (draggable) with its overlay at 0/0,
    /// child 1 the portrait view with its overlay at 0.</summary>
    static GameObject Plan()
    {
        var img = new GameObject("plan");
        GameObject land = Child(img, "landscape");
        land.AddComponent<FingersDrag>();
        // These overlays are reached in J30 as Go(plan, 0, 0, 0) for landscape and Go(plan, 1, 0)
        // for portrait.
        Child(Child(land, "view"), "overlay");
        Child(Child(img, "portrait"), "overlay");
        At(800, img);
        img.SetActive(false);
        return img;
    }

    /// <summary>Three page toggles under a new child of the parent.</summary>
    static GameObject Dots(GameObject parent, string name = "dots")
    {
        GameObject d = Child(parent, name);
        for (int i = 0; i < 3; i++) Child(d, "dot" + i).AddComponent<Toggle>();
        return d;
    }

    /// <summary>
    /// Reads isOn of each toggle in child order, so { false, true, false } means the second page.
    /// </summary>
    static bool[] On(GameObject dots) => dots.GetComponentsInChildren<Toggle>().Select(t => t.isOn).ToArray();

    /// <summary>One floor (interactable) with one BHK type of two images; the signature set of one image;
    /// a full-view gallery and the autograph header strip; one interact panel.</summary>
    void BuildTowers()
    {
        // interactableFloor starts true, so an opened image in J30 shows its overlays.
        p.autoGraphAssets = new[] { new AutographAssets { interactableFloor = true, bhkNumerPanel = Panel("bhk"),
            bhkNum = new[] { new AutographBHKDetails { bhknum = Panel("bhkImages"), numberOfImages = new[] { Plan(), Plan() } } } } };
        p.signatureAssets.floorPlanNumber = Panel("signatureFloors");
        p.signatureAssets.numberOfImages = new[] { Plan() };
        p.mainInteractPanel = new[] { Panel("interact") };

        GameObject h = p.autographHeaderGallery;
        h.AddComponent<ScrollRect>();
        h.AddComponent<HorizontalScrollSnap>();
        h.AddComponent<FingersDrag>();
        // The strip is child 0 and the dots are child 1, which J30 reads as the header's page
        // indicator.
        Child(h, "strip");
        Dots(h);
        var gallery = new GameObject("gallery");
        Child(gallery, "title");
        GameObject pages = Child(gallery, "pages");
        pages.AddComponent<ScrollRect>();
        pages.AddComponent<HorizontalScrollSnap>();
        pages.AddComponent<FingersDrag>();
        Child(pages, "content");
        // The landscape dots sit at pages/landscape, child 2, and the portrait dots at gallery
        // child 2, child 2. J30 expects the portrait set, Go(gallery, 2, 2), to become the snap's
        // Pagination.
        GameObject landDots = Child(pages, "landscape");
        Child(landDots);
        Child(landDots);
        Dots(landDots);
        GameObject portDots = Child(gallery, "portrait");
        Child(portDots);
        Child(portDots);
        Dots(portDots);
        At(800, gallery);
        gallery.SetActive(false);
        p.mainPanelGallery = new[] { gallery };
    }

    [Fact]
    public void J28_PortraitAppStart()
    {
        StartHome();
        // On a first start the disclaimer is shown.
        Assert.True(p.disclaimer.activeSelf);
        // Disagreeing requests one quit within 0.9 s and stores no FirstTime key.
        Click(p.disagreeCheckmark, p.DisclamerDisagree);
        Seconds(0.9f);
        Assert.Equal(1, Application.QuitRequests);
        Assert.False(PlayerPrefs.HasKey("FirstTime"));
        // After agreeing, the checkmark is back at scale 1 by 0.7 s, and the disclaimer only
        // closes between 0.7 and 0.9 s.
        Click(p.agreeCheckmark, p.DisclamerAgree);
        Seconds(0.7f);
        Assert.Equal(Vector3.one, p.agreeCheckmark.transform.localScale);
        Assert.True(p.disclaimer.activeSelf);
        Seconds(0.2f);
        Assert.False(p.disclaimer.activeSelf);
        Assert.True(p.homeInstructions.activeSelf);
        Click(p.homeInstructions, p.LetsGo);
        Click(p.modeSelection, p.Touch);    // the instructions come once only
        Assert.False(p.homeInstructions.activeSelf || p.modeSelection.activeSelf);

        Engine.Reset();     // a new start: prefs are read back from disk
        StartHome();
        // The agreement was saved, so the restarted home skips the disclaimer.
        Assert.False(p.disclaimer.activeSelf);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);    // the device is held landscape
        // Escape stays held until cleared, so each frame sees it.
        Input.keys.Add(KeyCode.Escape);
        Frames(1);
        Assert.True(p.quitParent.activeSelf);
        Assert.Equal(Vector3.one, p.quitParent.transform.localScale);
        Click(p.quitParent, p.QuitYes);
        Assert.Equal(1, Application.QuitRequests);
        // QuitNo hides the dialog, but with Escape still held the next frame reopens it, so the
        // key is cleared before closing it for good.
        Click(p.quitParent, p.QuitNo);
        Assert.False(p.quitParent.activeSelf);
        Frames(1);
        Assert.True(p.quitParent.activeSelf);
        Input.keys.Clear();
        Click(p.quitParent, p.QuitNo);

        Image icon = p.menuButton.GetComponentInChildren<Image>();
        // One call slides the menu from −800 to 0, pushes the discover panel to 400 and swaps the
        // icon to the close sprite. The second call undoes all three.
        Press(p.MenuSlideOpen, 0.5f);
        Assert.Equal(new[] { 0f, 400f }, new[] { X(p.menuPanel), X(p.discoverPanel) });
        Assert.Same(p.closeButtonImage, icon.sprite);
        Press(p.MenuSlideOpen, 0.5f);
        Assert.Equal(new[] { -800f, 0f }, new[] { X(p.menuPanel), X(p.discoverPanel) });
        Assert.Same(p.menuButtonImage, icon.sprite);

        // The back button is turned on first to show that VR hides it, while turning the screen to
        // landscape.
        p.backButtton.SetActive(true);
        Press(p.VR, 0.5f);
        Assert.True(p.vrPanel.activeSelf && p.fakeBG.activeSelf);
        Assert.Equal(0f, X(p.vrPanel));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.False(p.backButtton.activeSelf);

        // Back from another scene: the home loads under LoadingSceneHome and shows once loaded.
        Engine.Reset();
        Engine.RegisterScene("PortraitHome", BuildHome);
        Engine.RegisterScene("LoadingSceneHome", () => Add<LoadingSceneHome>().progressSlider.AddComponent<Slider>());
        // The loading scene is told to return to the portrait home.
        EVBERELSceneSwitch.currentSceneName = "PortraitHome";
        Engine.Start("LoadingSceneHome");
        // After four frames the home is loaded next to the loading scene but kept hidden at scale
        // zero.
        Frames(4);
        Assert.Equal(2, SceneManager.sceneCount);
        Assert.Equal(Vector3.zero, p.root.transform.localScale);
        int clicks = 0;
        p.buttonInvoke.GetComponent<Button>().onClick.AddListener(() => clicks++);
        // While the home is loading, Escape clicks buttonInvoke's button exactly once.
        Input.keys.Add(KeyCode.Escape);
        Frames(1);
        Input.keys.Clear();
        Assert.Equal(1, clicks);
        Assert.Equal(Vector3.one * 0.5f, p.quitParent.transform.localScale);   // half size over another scene
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        // After about one more second the home is shown at full scale and the loading scene has
        // been unloaded.
        Seconds(1f);
        Assert.Equal(Vector3.one, p.root.transform.localScale);
        Assert.False(SceneManager.GetSceneByName("LoadingSceneHome").isLoaded);
        // By 2.1 s the loading flag is cleared, only one scene remains and the screen is back in
        // portrait.
        Seconds(1.1f);
        Assert.False(LoadingSceneHome.isGoingHome);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal(Vector3.one, p.root.transform.localScale);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
    }

    [Fact]
    public void J29_PortraitInfoPanels()
    {
        StartHome(() =>
        {
            // The landscape child has an unnamed child 0 and "view" as child 1, so Go(sig, 0, 1)
            // is the landscape view and Go(sig, 1) the portrait one.
            GameObject view = Child(p.signatureScrollView, "landscape");
            view.AddComponent<FingersDrag>();
            Child(view);
            Child(view, "view");
            Child(p.signatureScrollView, "portrait");
        });
        Press(p.MenuSlideOpen);
        foreach (var (open, panel) in new (Action, GameObject)[] { (p.OpenProjectSpecsPanel, p.projectSpecsPanel),
            (p.OpenAssociatedPartners, p.associatedPartners), (p.OpenGalleryPanel, p.galleryPanel), (p.OpenLocationPanel, p.locationPanel),
            (p.OpenSignatureDevelopersPanel, p.signatureDevelopersPanel), (p.OpenContactUsPanel, p.contactUsPanel) })
        {
            // The contact panel has no ScrollRect. The others are scrolled to the bottom first, so
            // opening them must set the scroll to the top.
            ScrollRect scroll = panel.GetComponentInChildren<ScrollRect>(true);
            if (scroll != null) scroll.verticalNormalizedPosition = 0;
            Press(open);
            Assert.Equal(new[] { 0f, 400f }, new[] { X(panel), X(p.menuPanel) });
            Assert.True(panel.activeSelf && p.backButtton.activeSelf && !p.menuButton.activeSelf);
            if (scroll != null) Assert.Equal(1f, scroll.verticalNormalizedPosition);
            // Going back slides the panel to −800 and the menu to 0 within 0.5 s. The panel is
            // deactivated only about 0.2 s later.
            Press(p.GoBackFromCurrentInfoPanelToMainMenuPanel, 0.5f);
            Assert.Equal(new[] { -800f, 0f }, new[] { X(panel), X(p.menuPanel) });
            Assert.True(panel.activeSelf && p.menuButton.activeSelf && !p.backButtton.activeSelf);
            Seconds(0.2f);
            Assert.False(panel.activeSelf);
        }

        // Gallery elements: a residence view turns with the device; back resets its zoom.
        Press(p.OpenGalleryPanel);
        Press(p.OpenResidencesPanel, 0);
        Assert.True(p.theResidencesGalleryPanel.activeSelf);
        Assert.False(p.mainGalleryPanel.activeSelf || p.backButtton.activeSelf);
        Press(p.OpenSignatureScrollView, 0);
        Transform sig = p.signatureScrollView.transform;
        Frames(1);      // the device is held landscape
        Assert.True(Go(sig, 0, 1).activeSelf);
        Assert.False(Go(sig, 1).activeSelf || p.theResidencesGalleryPanel.activeSelf);
        // The device orientation is left at portrait here, and the location image below is first
        // shown in that orientation.
        Screen.deviceOrientation = ScreenOrientation.Portrait;
        Frames(1);
        Assert.True(Go(sig, 1).activeSelf);
        Assert.False(Go(sig, 0, 1).activeSelf);
        // Scaling the landscape view stands for a zoom, which going back must reset.
        sig.GetChild(0).localScale = Vector3.one * 2;
        Press(p.GoBackToTheResidencesPanel, 0);
        Assert.Equal(Vector3.one, sig.GetChild(0).localScale);
        Assert.True(p.theResidencesGalleryPanel.activeSelf && !p.signatureScrollView.activeSelf);
        Press(p.GoBackToMainGalleryPanel, 0);
        Assert.True(p.mainGalleryPanel.activeSelf && p.backButtton.activeSelf && !p.theResidencesGalleryPanel.activeSelf);
        // A wait of 1/60 s is one frame, enough for the switch to landscape.
        Press(p.OpenVideoPanel, 1 / 60f);
        Assert.True(p.videoPanel.activeSelf && p.videoParent.activeSelf);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Press(p.GoBackToMainGalleryPanel, 1 / 60f);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.False(p.videoPanel.activeSelf);
        Press(p.GoBackFromCurrentInfoPanelToMainMenuPanel);

        // A location image opens full size over the location panel and turns with the device.
        Press(p.OpenLocationPanel);
        // The image starts at −400 with an unnamed child 0, a draggable landscape child 1 and a
        // portrait child 2.
        GameObject img = Panel("map", -400);
        Child(img);
        GameObject land = Child(img, "landscape");
        Child(land);
        land.AddComponent<FingersDrag>();
        Child(img, "portrait");
        Click(img, () => p.OpenLocationImage(img));
        Seconds(0.5f);
        Assert.Equal(new[] { 0f, 400f }, new[] { X(img), X(p.locationPanel) });
        Assert.True(Go(img.transform, 2).activeSelf);
        Assert.False(Go(img.transform, 1, 0).activeSelf || p.backButtton.activeSelf);
        Screen.deviceOrientation = ScreenOrientation.LandscapeLeft;
        Frames(1);
        Assert.True(Go(img.transform, 1, 0).activeSelf);
        Assert.False(Go(img.transform, 2).activeSelf);
        // The landscape view is zoomed so CloseLocationImage can be shown to reset it.
        land.transform.localScale = Vector3.one * 3;
        Press(p.CloseLocationImage);
        Assert.Equal(Vector3.one, land.transform.localScale);
        Assert.Equal(new[] { -400f, 0f }, new[] { X(img), X(p.locationPanel) });
        Assert.True(p.backButtton.activeSelf && !img.activeSelf);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Press(p.GoBackFromCurrentInfoPanelToMainMenuPanel);

        // The enquiry form mails the typed fields and is cleared after.
        Press(p.OpenContactUsPanel);
        Press(p.OpenEnquiryForm, 0);
        Assert.True(p.enquireForm.activeSelf && !p.backButtton.activeSelf);
        string[] typed = { "Asha", "asha@mail.example", "98765", "Price?" };
        Text[] fields = Fields();
        // Both the Text and its parent InputField get the value, because reading and clearing may
        // go through either one.
        for (int i = 0; i < 4; i++) fields[i].text = fields[i].transform.parent.GetComponent<InputField>().text = typed[i];
        Press(p.SubmitQuery, 0);
        // The single opened URL is a mailto link whose body lists each labelled field in order,
        // percent-encoded, with spaces as %20 and line breaks as %0A.
        Assert.Equal("mailto:info@residences.example?subject=Query%20about%20the%20residences&body=Name%20%3A%20%20%20%20%20%20Asha%0A" +
            "Email%20ID%20%3A%20%20asha%40mail.example%0APhone%20Number%20%3A%2098765%0AEnquiry%20%3A%20Price%3F%0A", Application.OpenedURLs.Single());
        Assert.All(fields, f => Assert.Equal("", f.transform.parent.GetComponent<InputField>().text));
        // Text typed after a submit is also cleared when the form is closed.
        fields[0].transform.parent.GetComponent<InputField>().text = "Asha";
        Press(p.CloseEnquiryForm, 0);
        Assert.Equal("", fields[0].transform.parent.GetComponent<InputField>().text);
        Assert.True(p.backButtton.activeSelf && !p.enquireForm.activeSelf);
    }

    [Fact]
    public void J30_PortraitTowerFloorPlans()
    {
        StartHome(BuildTowers);
        AutographAssets a = p.autoGraphAssets[0];
        AutographBHKDetails bhk = a.bhkNum[0];
        var floorButton = Add<ClickAutographFloors>();
        floorButton.homeScenePotrait = p;

        // The path runs from the section to the floor plans, a floor, BHK type 0, then image 1.
        // Each step pushes the previous level to −400.
        Press(p.GoToAutographSection);
        Assert.False(p.menuButton.activeSelf);
        Press(p.ClickFloorPlanIcon);
        Press(floorButton.OnClick);
        Press(() => p.ClickAutographBHKButton(0));
        Press(() => p.ClickAutographImageButton(1));
        GameObject plan = bhk.numberOfImages[1];
        GameObject[] levels = { p.discoverPanel, p.autographPanel, p.autographFloorPlanPanel, a.bhkNumerPanel, bhk.bhknum };
        Assert.All(levels, g => Assert.Equal(-400f, X(g)));
        Assert.Equal(0f, X(plan));
        // The floor is interactable and the device is held landscape, so both overlays show.
        Assert.True(Go(plan.transform, 1, 0).activeSelf && Go(plan.transform, 0, 0, 0).activeSelf);   // interactable overlay
        Screen.deviceOrientation = ScreenOrientation.Portrait;
        Frames(1);
        Assert.True(Go(plan.transform, 1).activeSelf && !Go(plan.transform, 0, 0).activeSelf);
        Screen.deviceOrientation = ScreenOrientation.LandscapeLeft;
        Frames(1);
        Assert.True(Go(plan.transform, 0, 0).activeSelf && !Go(plan.transform, 1).activeSelf);
        Press(p.GoBack);
        Assert.False(plan.activeSelf);
        // Error output is captured from here until the end of the test, which finally expects
        // nothing was written.
        System.IO.TextWriter stderr = Console.Error;
        var log = new System.IO.StringWriter();
        Console.SetError(log);
        // A second BHK type with one image opens after image 1 of the first was seen.
        a.bhkNum = a.bhkNum.Append(new AutographBHKDetails { bhknum = Panel("bhk2"), numberOfImages = new[] { Plan() } }).ToArray();
        Press(p.GoBack);
        Press(() => p.ClickAutographBHKButton(1));
        Press(p.GoBack);
        Press(() => p.ClickAutographBHKButton(0));

        // With interactableFloor off, an image opened next shows neither overlay.
        a.interactableFloor = false;
        Press(() => p.ClickAutographImageButton(0));
        plan = bhk.numberOfImages[0];
        Assert.False(Go(plan.transform, 1, 0).activeSelf || Go(plan.transform, 0, 0, 0).activeSelf);
        // A 2× scale on the landscape view stands for a zoom, checked as reset once the levels are
        // closed.
        plan.transform.GetChild(0).localScale = Vector3.one * 2;

        // Back one level at a time: the top panel leaves to +800, the one beneath returns to 0.
        // No error is logged on the way, though the closed lists' indices are -1.
        GameObject[] shown = levels.Append(plan).ToArray();
        // The loop closes shown[5] (the image) down to shown[1]. At i = 5 the image goes to 800
        // and is deactivated, while bhk.bhknum returns to 0. The last pass brings the discover
        // panel back.
        for (int i = 5; i > 0; i--)
        {
            Press(p.GoBack);
            Assert.Equal(800f, X(shown[i]));
            Assert.False(shown[i].activeSelf);
            Assert.Equal(0f, X(shown[i - 1]));
            Assert.True(shown[i - 1].activeSelf);
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        }
        Assert.Equal(Vector3.one, plan.transform.GetChild(0).localScale);   // the zoomed image was reset
        Assert.True(p.menuButton.activeSelf);
        Press(p.GoBack);    // check: at the top GoBack does nothing
        Assert.Equal(0f, X(p.discoverPanel));
        Assert.Equal(800f, X(p.autographPanel));

        // Signature: its images hang off its floor panel and close with their own back button.
        Press(p.GoToSignatureSection);
        Press(p.ClickFloorPlanIcon);
        // A second signature image is added so that index 1 exists.
        p.signatureAssets.numberOfImages = p.signatureAssets.numberOfImages.Append(Plan()).ToArray();
        Press(() => p.ClickSignatureImageButton(1));
        GameObject sig = p.signatureAssets.numberOfImages[1];
        Assert.Equal(new[] { 0f, -400f }, new[] { X(sig), X(p.signatureAssets.floorPlanNumber) });
        // The orientation is portrait as soon as back is pressed, while the slide itself needs
        // about 0.6 s.
        Press(p.ClickSignatureBackButton, 0);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Seconds(0.6f);
        Assert.Equal(new[] { 800f, 0f }, new[] { X(sig), X(p.signatureAssets.floorPlanNumber) });
        Assert.False(sig.activeSelf);
        // The two GoBacks close the floor panel and then the signature panel.
        Press(p.GoBack);
        Press(p.GoBack);
        Assert.False(p.signaturePanel.activeSelf);

        // The interactive list and one of its panels slide in and back.
        ScrollRect list = p.interactivePanel.GetComponentInChildren<ScrollRect>(true);
        // The list is scrolled to the bottom so opening the panel must reset it to 1.
        list.verticalNormalizedPosition = 0;
        Press(p.OpenMainInteractivePanel);
        Assert.Equal(new[] { -400f, 0f, 1f }, new[] { X(p.discoverPanel), X(p.interactivePanel), list.verticalNormalizedPosition });
        Press(() => p.ClickInteractPanel(0));
        Assert.Equal(0f, X(p.mainInteractPanel[0]));
        Press(p.ClickInteractiveBack);
        Assert.Equal(800f, X(p.mainInteractPanel[0]));
        Assert.False(p.mainInteractPanel[0].activeSelf);
        Press(p.CloseMainInteractivePanel);
        Assert.Equal(new[] { 0f, 800f }, new[] { X(p.discoverPanel), X(p.interactivePanel) });
        Assert.False(p.interactivePanel.activeSelf);
        // The signature image index is not used in the one-image BHK type either.
        Press(p.GoToAutographSection);
        Press(p.ClickFloorPlanIcon);
        Press(floorButton.OnClick);
        Press(() => p.ClickAutographBHKButton(1));
        // Error output is restored before the check, so a failed assertion still reports normally.
        Console.SetError(stderr);
        Assert.Equal("", log.ToString());
    }

    /// <summary>A tower's full-view gallery opens from its main panel at the header's page and hands
    /// the page it ended on back to the header.</summary>
    [Fact]
    public void J30_MainPanelGalleryCarriesHeaderPage()
    {
        StartHome(BuildTowers);
        GameObject header = p.autographHeaderGallery, gallery = p.mainPanelGallery[0];
        Transform pages = gallery.transform.GetChild(1);
        // The header is put on its third page at the right end of its scroll.
        header.GetComponent<HorizontalScrollSnap>()._currentPage = 2;
        header.GetComponent<ScrollRect>().horizontalNormalizedPosition = 1;
        Press(p.GoToAutographSection);
        // Portrait is set before opening, so the portrait dots become the gallery's pagination.
        Screen.deviceOrientation = ScreenOrientation.Portrait;
        Press(() => p.ClickMainPanelGallery(0));
        Assert.Equal(new[] { 0f, -400f }, new[] { X(gallery), X(p.autographPanel) });
        // The gallery opens at the header's scroll position and page, with the third portrait dot
        // on.
        Assert.Equal(1f, pages.GetComponent<ScrollRect>().horizontalNormalizedPosition);
        Assert.Equal(new[] { false, false, true }, On(Go(gallery.transform, 2, 2)));
        Assert.Same(Go(gallery.transform, 2, 2), pages.GetComponent<HorizontalScrollSnap>().Pagination);

        // The gallery ends on its second page, at scroll 0.5.
        pages.GetComponent<HorizontalScrollSnap>()._currentPage = 1;
        pages.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0.5f;
        Press(p.GoBackFromMainPanelGallery);
        // Going back copies the gallery's scroll and page to the header.
        Assert.Equal(0.5f, header.GetComponent<ScrollRect>().horizontalNormalizedPosition);
        Assert.Equal(new[] { false, true, false }, On(header.transform.GetChild(1).gameObject));
        Assert.Equal(new[] { 800f, 0f }, new[] { X(gallery), X(p.autographPanel) });
        Assert.False(gallery.activeSelf);
    }

    [Fact]
    public void J31_PortraitSceneSwitchAndLoading()
    {
        EVBERELSceneSwitch s = null;
        LoadingSceneHome l = null;
        // The builder keeps the new LoadingSceneHome in l so its text and slider can be read.
        Engine.RegisterScene("LoadingSceneHome", () => (l = Add<LoadingSceneHome>()).progressSlider.AddComponent<Slider>());
        StartHome(() =>
        {
            Tagged("UIRoot");
            s = Add<EVBERELSceneSwitch>();
            s.root = p.root;
        });
        GameObject ui = GameObject.FindGameObjectWithTag("UIRoot");
        // Switching scenes hides the UIRoot object and the home's root at once, and squashes the
        // UI to zero scale.
        Click(s.gameObject, () => s.GoToScene("PortraitHome"));
        Assert.False(ui.activeSelf || p.root.activeSelf);
        Assert.Equal(Vector3.zero, ui.transform.localScale);
        // After two frames the loading scene is active in landscape, showing 30%, and not yet
        // marked as going home.
        Frames(2);
        Assert.Equal("LoadingSceneHome", SceneManager.GetActiveScene().name);
        Assert.Equal("30%", l.text.text);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.False(LoadingSceneHome.isGoingHome);
        // Two frames later it shows 100% with the slider full and the going-home flag set.
        Frames(2);
        Assert.Equal("100%", l.text.text);
        Assert.Equal(1f, l.progressSlider.GetComponent<Slider>().value);
        Assert.True(LoadingSceneHome.isGoingHome);
        Seconds(1.1f);  // the home comes back and the loading scene goes
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.True(SceneManager.GetSceneByName("PortraitHome").isLoaded);
        Assert.Equal(Vector3.one, p.root.transform.localScale);

        // A fresh switcher's GoToVR makes VRTutorial the active scene within one frame.
        Add<EVBERELSceneSwitch>().GoToVR();
        Frames(1);
        Assert.Equal("VRTutorial", SceneManager.GetActiveScene().name);
    }
}
