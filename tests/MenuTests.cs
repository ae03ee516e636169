// J24-J27: galleries, floor plans, contact page and videos of the home menu.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>
    /// Chrome sets hide and sceneUI and AssertChrome reads them, so any test that calls
    /// AssertChrome must call Chrome first or the fields are still null.
    /// </summary>
    GameObject hide, sceneUI;

    /// <summary>
    /// Tap gives Click a fresh GameObject named after the handler's method, so each simulated press
    /// comes from its own clicked object.
    /// </summary>
    static void Tap(Action handler) => Click(new GameObject(handler.Method.Name), handler);

    /// <summary>
    /// On returns the indices of the active objects in ascending order. If only gos[3] is active
    /// the result is {3}, and if none are the array is empty, which the Assert.Empty checks rely
    /// on.
    /// </summary>
    static int[] On(GameObject[] gos) => Enumerable.Range(0, gos.Length).Where(i => gos[i].activeSelf).ToArray();

    /// <summary>
    /// Kids creates children named p0 to p(n-1) under parent, so index i in the returned array is
    /// child "p" + i.
    /// </summary>
    static GameObject[] Kids(GameObject parent, int n) => Enumerable.Range(0, n).Select(i => Child(parent, "p" + i)).ToArray();

    /// <summary>The home chrome the menus hide: tagged hide button and scene UI, the logo, home UI open.</summary>
    void Chrome()
    {
        // Chrome runs before any menu is added in the tests that use it. logoParent and
        // isHomeUIOpen are static, so they keep these values into whichever menu is added next.
        hide = Tagged("HideButton");
        sceneUI = Tagged("SceneUI");
        HomeScene.logoParent = new GameObject("LogoParent");
        // True is the home-scene case; the tour test sets it to false afterwards to check that the
        // menus leave the chrome alone.
        HomeScene.isHomeUIOpen = true;
    }

    /// <summary>
    /// AssertChrome(0) means hidden: both tagged objects at zero scale and the logo inactive.
    /// AssertChrome(1) means restored with the logo active. The logo is expected active only when
    /// scale is exactly 1, so 0 and 1 are the only meaningful arguments.
    /// </summary>
    void AssertChrome(float scale)
    {
        Assert.Equal(Vector3.one * scale, hide.transform.localScale);
        Assert.Equal(Vector3.one * scale, sceneUI.transform.localScale);
        Assert.Equal(scale == 1, HomeScene.logoParent.activeSelf);
    }

    /// <summary>Indicator circles: each child holds a toggle, all on.</summary>
    static Toggle[] Circles(GameObject parent, int n) =>
        Kids(parent, n).Select(k => { var t = Child(k, "t").AddComponent<Toggle>(); t.isOn = true; return t; }).ToArray();

    /// <summary>
    /// This overload returns the indices of toggles that are on. After a reset the expected {0}
    /// means only the first indicator remains on.
    /// </summary>
    static int[] On(Toggle[] ts) => Enumerable.Range(0, ts.Length).Where(i => ts[i].isOn).ToArray();

    /// <summary>
    /// Strip starts the scroll at 0.7, so reading 0 later shows the menu reset it and didn't just
    /// keep a default.
    /// </summary>
    static ScrollRect Strip(GameObject panel) { var s = Child(panel, "Scroll").AddComponent<ScrollRect>(); s.horizontalNormalizedPosition = 0.7f; return s; }

    [Fact]
    public void J24_GalleryImageAloneThenCollageRestored()
    {
        var g = Add<GalleryEnableDisableScript>();
        var inner = g.interiorPanels = Kids(g.galleryFullImageParentInterior, 9);
        var outer = g.exteriorPanels = Kids(g.galleryFullImageParentExterior, 10);
        // The full-image parent and close button start hidden, so the assertions after the first
        // tap show that the click itself turned them on.
        g.galleryFullImageParentInterior.SetActive(false);
        g.interiorImageClose.SetActive(false);

        Tap(g.InteriorImage3ButtonClick);
        Assert.Equal(new[] { 3 }, On(inner));
        Assert.True(g.galleryFullImageParentInterior.activeSelf && g.interiorImageClose.activeSelf);
        Assert.False(g.interiorCollagePanel.activeSelf);
        // Tapping a second image without closing leaves only index 7, so an image click also
        // switches off the previously shown panel.
        Tap(g.InteriorImage7ButtonClick);
        Assert.Equal(new[] { 7 }, On(inner));
        Tap(g.InteriorGalleryClose);
        Assert.Empty(On(inner));
        Assert.True(g.interiorCollagePanel.activeSelf);
        Assert.False(g.galleryFullImageParentInterior.activeSelf || g.interiorImageClose.activeSelf);

        Tap(g.ExteriorImage9ButtonClick);
        Assert.Equal(new[] { 9 }, On(outer));
        Assert.False(g.exteriorCollagePanel.activeSelf);
        // AllGalleryClose hides the exterior full-image parent but doesn't restore the collage;
        // only ExteriorGalleryClose does that below.
        Tap(g.AllGalleryClose);
        Assert.False(g.galleryFullImageParentExterior.activeSelf);
        Assert.False(g.exteriorCollagePanel.activeSelf); // left as it was
        Tap(g.ExteriorGalleryClose);
        Assert.Empty(On(outer));
        Assert.True(g.exteriorCollagePanel.activeSelf);
        Assert.False(g.exteriorImageClose.activeSelf);
    }

    [Fact]
    public void J24_GalleryListsResetToStartWithFirstToggle()
    {
        Chrome();
        var gm = Add<GalleryMenu>();
        var strip = Strip(gm.ExteriorsPanel);
        var dots = Circles(gm.ExteriorCircle, 3);
        // Opening exteriors hides the chrome, moves the strip from 0.7 back to 0 and leaves only
        // the first of the three indicator toggles on.
        Tap(gm.OpenExteriors);
        AssertChrome(0);
        Assert.Equal(0, strip.horizontalNormalizedPosition);
        Assert.Equal(new[] { 0 }, On(dots));
        Tap(gm.OnClose);
        AssertChrome(1);
        // After a close, opening interiors still leaves the exterior panel inactive.
        Tap(gm.OpenInteriors);
        Assert.False(gm.ExteriorsPanel.activeSelf);

        var lm = Add<LayoutMenu>();
        var inStrip = Strip(lm.InteriorsPanel);
        Strip(lm.ExteriorsPanel);
        var inDots = Circles(lm.InteriorCircle, 4);
        Circles(lm.ExteriorCircle, 2);
        Tap(lm.OnClose); // both panels closed, as after an earlier visit
        // Starting with both panels closed, each open shows its own panel and hides the other. The
        // interior strip and its four indicators are reset just as in the gallery menu.
        Tap(lm.OpenInteriors);
        Assert.True(lm.InteriorsPanel.activeSelf);
        Assert.False(lm.ExteriorsPanel.activeSelf);
        Assert.Equal(0, inStrip.horizontalNormalizedPosition);
        Assert.Equal(new[] { 0 }, On(inDots));
        Tap(lm.OpenExteriors);
        Assert.True(lm.ExteriorsPanel.activeSelf);
        Assert.False(lm.InteriorsPanel.activeSelf);
        // Closing the layout menu turns both panels off and restores the chrome that Chrome set up
        // at the start of this test.
        Tap(lm.OnClose);
        Assert.False(lm.ExteriorsPanel.activeSelf || lm.InteriorsPanel.activeSelf);
        AssertChrome(1);

        // ResetRect moves the gallery to horizontal 0, the start, and the information rect to
        // vertical 1, which for a ScrollRect is the top.
        var am = Add<Amenities_Gallary_Reset>();
        var gallery = am.gallery.AddComponent<ScrollRect>();
        var info = am.information.AddComponent<ScrollRect>();
        // The gallery starts halfway at 0.5 so that the reset to 0 is visible.
        gallery.horizontalNormalizedPosition = 0.5f;
        var amDots = Circles(am.galleryCircle, 5);
        Tap(am.ResetRect);
        Assert.Equal(0, gallery.horizontalNormalizedPosition);
        Assert.Equal(1, info.verticalNormalizedPosition);
        Assert.Equal(new[] { 0 }, On(amDots));
    }

    [Fact]
    public void J24_ArrowsFollowThePageAndOverviewScales()
    {
        TwoDLayoutGallery t = null;
        Engine.Build(() => t = Add<TwoDLayoutGallery>());
        var scrollGo = Child(t.ScrollParent, "Scroll");
        var scroll = scrollGo.AddComponent<ScrollRect>();
        var snap = scrollGo.AddComponent<HorizontalScrollSnap>();
        var content = Child(Child(scrollGo, "Viewport"), "Content");
        Kids(content, 3);
        scroll.content = (RectTransform)content.transform;
        // preButton starts active, so the next assertions show that the gallery hides it on the
        // first page.
        t.preButton.SetActive(true);
        Frames(2);
        Assert.True(t.nextButton.activeSelf);
        Assert.False(t.preButton.activeSelf);
        // With three pages, a normalized position of 0.5 falls on page index 1 of 0–2, and 1 falls
        // on index 2, the last page.
        scroll.horizontalNormalizedPosition = 0.5f; // swiped to the middle page
        Frames(2);
        Assert.Equal(1, snap.CurrentPage);
        Assert.True(t.nextButton.activeSelf && t.preButton.activeSelf);
        scroll.horizontalNormalizedPosition = 1;
        Frames(2);
        Assert.True(t.preButton.activeSelf);
        Assert.False(t.nextButton.activeSelf);
        // ResetContent brings the page and the scroll back to 0 and the arrows back to their
        // first-page state, with no frames needed in between.
        Tap(t.ResetContent);
        Assert.Equal(0, snap.CurrentPage);
        Assert.Equal(0, scroll.horizontalNormalizedPosition);
        Assert.True(t.nextButton.activeSelf);
        Assert.False(t.preButton.activeSelf);

        Chrome();
        var about = Add<AboutUsMenu>();
        // Overview starts at zero scale. Half a second after opening it is at full size, and half
        // a second after closing it is back at zero.
        about.Overview.transform.localScale = Vector3.zero;
        Tap(about.OpenOverview);
        Seconds(0.5f);
        Assert.Equal(Vector3.one, about.Overview.transform.localScale);
        AssertChrome(0);
        Tap(about.OnClose);
        Seconds(0.5f);
        Assert.Equal(Vector3.zero, about.Overview.transform.localScale);
        AssertChrome(1);
    }

    [Fact]
    public void J24_J26_InATourTheMenusLeaveTheHomeChrome()
    {
        Chrome();
        // With isHomeUIOpen false and the Tour scene loaded additively, the three open calls below
        // must leave the chrome at scale 1 and the logo active.
        HomeScene.isHomeUIOpen = false;
        SceneManager.LoadScene("Tour", LoadSceneMode.Additive);
        Frames(1);
        var about = Add<AboutUsMenu>();
        var contact = Add<ContactUsMenu>();
        var gm = Add<GalleryMenu>();
        // One indicator and a strip give OpenExteriors the same children it had in the earlier
        // gallery test.
        Circles(gm.ExteriorCircle, 1);
        Strip(gm.ExteriorsPanel);
        contact.SocialPage.transform.localScale = Vector3.zero;
        Tap(about.OpenAmenities);
        Tap(contact.OpenSocial);
        Tap(gm.OpenExteriors);
        Seconds(0.5f);
        AssertChrome(1);
        // The social page still grows to full size and the overview stays at zero, so in a tour
        // only the chrome is left alone.
        Assert.Equal(Vector3.one, contact.SocialPage.transform.localScale);
        Assert.Equal(Vector3.zero, about.Overview.transform.localScale);
    }

    [Fact]
    public void J25_FloorPlanCategoryTypeClosesAndLevels()
    {
        var f = Add<FloorPlanningScript>();
        // plans puts three-bed at index 2. types holds one-bed A–D at 0–3, two-bed A–B at 4–5,
        // three-bed A–B at 6–7 and studio A–B at 8–9, so three-bed type B is index 7.
        var plans = new[] { f.oneBedFloorPlan, f.twoBedFloorPlan, f.threeBedFloorPlan, f.studioFloorPlan };
        var types = new[] { f.oneBedTypeA, f.oneBedTypeB, f.oneBedTypeC, f.oneBedTypeD, f.twoBedTypeA, f.twoBedTypeB,
            f.threeBedTypeA, f.threeBedTypeB, f.studioTypeA, f.studioTypeB };
        // Both panel groups start inactive, so their activation below comes from the category and
        // type clicks.
        f.floorPlanPanels.SetActive(false);
        f.floorPlanSubPanels.SetActive(false);

        Tap(f.OnThreeBedroomFloorPlanClick);
        Assert.Equal(new[] { 2 }, On(plans));
        Assert.True(f.floorPlanPanels.activeSelf);
        Assert.False(f.unitTypesPanel.activeSelf);
        Tap(f.OnThreeBedroomTypeBClick);
        Assert.Equal(new[] { 7 }, On(types));
        Assert.True(f.floorPlanSubPanels.activeSelf);

        // Each level click shows that level's plan and filled button plus the other level's plain
        // button, and it hides the opposite three.
        Tap(f.On3BHKTypeALevel2Click);
        Assert.True(f.threeTypeAL2.activeSelf && f.typeALevel2FilledButton.activeSelf && f.typeALevel1Button.activeSelf);
        Assert.False(f.threeTypeAL1.activeSelf || f.typeALevel1FilledButton.activeSelf || f.typeALevel2Button.activeSelf);
        Tap(f.On3BHKTypeALevel1Click);
        Assert.True(f.threeTypeAL1.activeSelf && f.typeALevel1FilledButton.activeSelf && f.typeALevel2Button.activeSelf);
        Assert.False(f.threeTypeAL2.activeSelf || f.typeALevel2FilledButton.activeSelf || f.typeALevel1Button.activeSelf);
        Tap(f.On3BHKTypeBLevel2Click);
        Assert.True(f.threeTypeBL2.activeSelf && f.typeBLevel2ButtonFilled.activeSelf && f.typeBLevel1Button.activeSelf);
        Assert.False(f.threeTypeBL1.activeSelf || f.typeBLevel1ButtonFilled.activeSelf || f.typeBLevel2Button.activeSelf);

        // Closing the three-bed category hides every type, keeps the three-bed plan shown and puts
        // both type A and type B back on level 1 with matching buttons.
        Tap(f.On3BedCloseClick);
        Assert.Empty(On(types));
        Assert.Equal(new[] { 2 }, On(plans));
        Assert.True(f.threeTypeAL1.activeSelf && f.threeTypeBL1.activeSelf);
        Assert.False(f.threeTypeAL2.activeSelf || f.threeTypeBL2.activeSelf);
        Assert.True(f.typeALevel1FilledButton.activeSelf && f.typeALevel2Button.activeSelf && f.typeBLevel1ButtonFilled.activeSelf && f.typeBLevel2Button.activeSelf);
        Assert.False(f.typeALevel2FilledButton.activeSelf || f.typeALevel1Button.activeSelf || f.typeBLevel2ButtonFilled.activeSelf || f.typeBLevel1Button.activeSelf);

        // The one-bed close is used after a studio type was opened. It still hides every type and
        // leaves only plan index 0, the one-bed plan, active.
        Tap(f.OnStudioTypeAClick);
        Tap(f.On1BedCloseClick);
        Assert.Empty(On(types));
        Assert.Equal(new[] { 0 }, On(plans));
        // OnCloseClick returns to the unit types panel, while OnCloseClickForHomeScene below hides
        // that panel as well.
        Tap(f.OnCloseClick);
        Assert.False(f.floorPlanPanels.activeSelf || f.floorPlanSubPanels.activeSelf);
        Assert.True(f.unitTypesPanel.activeSelf);
        Tap(f.OnTwoBedroomTypeAClick);
        Tap(f.OnCloseClickForHomeScene);
        Assert.Empty(On(types));
        Assert.False(f.unitTypesPanel.activeSelf || f.floorPlanSubPanels.activeSelf);
    }

    [Fact]
    public void J26_ContactPagesLinksAndShare()
    {
        Chrome();
        var c = Add<ContactUsMenu>();
        c.emailid = "sales@homebuilder.example";
        var pages = new[] { c.ContactUsPage, c.LocationPage, c.SocialPage };
        // All three pages start at zero scale. ContactUsPage is also inactive, so OpenContactUs
        // has to activate it as well as scale it.
        foreach (var p in pages) p.transform.localScale = Vector3.zero;
        c.ContactUsPage.SetActive(false);

        Tap(c.OpenLocation);
        Seconds(0.5f);
        // Only x scales are compared, so {0, 1, 0} means the location page alone was opened.
        Assert.Equal(new[] { 0f, 1f, 0f }, pages.Select(p => p.transform.localScale.x));
        AssertChrome(0);
        Tap(c.OpenContactUs);
        Seconds(0.5f);
        Assert.True(c.ContactUsPage.activeSelf);
        Assert.Equal(new[] { 1f, 0f, 0f }, pages.Select(p => p.transform.localScale.x));
        Tap(c.OnClose);
        Seconds(0.5f);
        Assert.All(pages, p => Assert.Equal(Vector3.zero, p.transform.localScale));
        AssertChrome(1);

        // The handlers and expected fragments line up by index. The count check requires exactly
        // nine URLs in total, and each URL is matched by substring.
        var links = new Action[] { c.PhoneCall, c.Email, c.Website, c.LocationOpen, c.OnFbClick, c.OnInstaClick,
            c.OnLinkdedInClick, c.OnYoutubeClick, c.OnTwitterClick };
        foreach (var a in links) Tap(a);
        // The mailto entry carries the configured emailid with an empty subject and body. The same
        // website URL is expected below as the share text.
        var expected = new[] { "tel:+", "mailto:sales@homebuilder.example?subject=&body=", "https://www.homebuilder.example",
            "google.com/maps", "facebook.com", "instagram.com", "linkedin.com", "youtube.com", "twitter.com" };
        Assert.Equal(expected.Length, Application.OpenedURLs.Count);
        for (int i = 0; i < expected.Length; i++) Assert.Contains(expected[i], Application.OpenedURLs[i]);

        // Share is checked with the platform set to Android. calls records the Java calls as
        // strings, and startActivity must be the last one.
        Application.platform = RuntimePlatform.Android;
        Tap(c.Share);
        var calls = AndroidJavaObject.Calls;
        Assert.Contains("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", calls);
        Assert.Contains("android.content.Intent.putExtra(android.content.Intent.EXTRA_SUBJECT, " + Application.productName + ")", calls);
        Assert.Contains("android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, https://www.homebuilder.example)", calls);
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", calls.Last());
    }

    /// <summary>The advertorial button, its YouTube panel with the player script, and a tour's Root.</summary>
    (AdvertorialPlay ad, PlayVideo pv, HighQualityPlayback hq, GameObject root) Videos()
    {
        SwitchScene.currName = "Exterior";
        var root = Tagged("Root");
        var ad = Add<AdvertorialPlay>();
        ad.YoutubePanel.SetActive(false);
        var hq = new GameObject("Player").AddComponent<HighQualityPlayback>();
        // The player first gets the id "old", so J27_NoIdPlaysNothing can show that a tap with no
        // id keeps the earlier id.
        hq.PlayYoutubeVideo("old");
        var pv = ad.YoutubePanel.AddComponent<PlayVideo>();
        pv.highQualityPlayBack = hq;
        // pv's canvases are the advertorial's own objects, so tests can check them through either
        // reference.
        pv.mainCanvas = ad.CanvasAndorid;
        pv.canvas2 = ad.canvas2;
        Inspector.Fill(pv);
        return (ad, pv, hq, root);
    }

    [Fact]
    public void J27_ChosenVideoReachesThePlayerAndBackRestores()
    {
        var (ad, pv, hq, root) = Videos();
        // OnClick with an id shrinks the tour Root to zero, shows the YouTube panel and hides both
        // canvases. The player is in its reset state before anything plays.
        Tap(() => ad.OnClick("abc123"));
        Assert.Equal(Vector3.zero, root.transform.localScale);
        Assert.True(ad.YoutubePanel.activeSelf);
        Assert.False(ad.CanvasAndorid.activeSelf || ad.canvas2.activeSelf);
        Assert.True(hq.isFinished && !hq.isPlaying); // reset when the panel opened
        // The id passed to OnClick reaches the player only when PlayVideoFromButton is tapped.
        Tap(pv.PlayVideoFromButton);
        Assert.Equal("abc123", hq.videoId);
        Assert.True(hq.isPlaying);
        Assert.False(pv.playButton.activeSelf);
        // OnBack undoes OnClick: Root returns to scale 1, both canvases and the play button show
        // again, and the video parent is hidden.
        Tap(pv.OnBack);
        Assert.Equal(Vector3.one, root.transform.localScale);
        Assert.False(pv.videoParent.activeSelf);
        Assert.True(ad.CanvasAndorid.activeSelf && ad.canvas2.activeSelf && pv.playButton.activeSelf);

        var vm = Add<VideoManager>();
        // CheckVideo plays a fixed local movie rather than a YouTube id.
        Tap(vm.CheckVideo);
        Assert.Equal("Funny.mp4", Handheld.PlayedMovie);
    }

    [Fact]
    public void J27_NoIdPlaysNothing()
    {
        var (ad, pv, hq, _) = Videos();
        // The panel is opened directly, not through OnClick, so no id was handed over. Play must
        // not start the player and must keep "old", yet it still hides both canvases and the play
        // button.
        ad.YoutubePanel.SetActive(true);
        Tap(pv.PlayVideoFromButton);
        Assert.False(hq.isPlaying);
        Assert.Equal("old", hq.videoId);
        Assert.False(pv.mainCanvas.activeSelf || pv.canvas2.activeSelf || pv.playButton.activeSelf);
    }
}
