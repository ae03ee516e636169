// J8–J10: the sales view (CRMUI): floors and layouts, a layout's tour and the return from it, the
// apartment status from the status server (stubs/StatusServer), and the floor plan e-mailed to an
// SMTP server (the SmtpServer package) over STARTTLS with a certificate this machine trusts.
using System;
using System.Buffers;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SmtpServer;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its own instance, so each test gets a new status server on a new port and a
/// newly registered scene set; Dispose closes that server before the engine teardown.
/// </summary>
public class SalesViewTests : EngineTest
{
    /// <summary>
    /// The status server answers on its own threads, so a reply reaches the view only after later
    /// frames; Until polls for it.
    /// </summary>
    readonly HttpListener statusServer;
    /// <summary>
    /// Reassigned by BuildSalesView each time the sales view scene is built, so after a return from
    /// a tour it points at the rebuilt view, not the one the test first clicked.
    /// </summary>
    CRMUI crm;
    /// <summary>
    /// Set by the Layout_A2 builder, and in J8 also by the late-registered Exterior builder, so it
    /// always refers to the tour scene loaded last.
    /// </summary>
    InteractiveFeatures tour;
    Text tourTitle;

    public SalesViewTests()
    {
        // The address is a static field, so it outlives the test; each constructor overwrites it
        // with a port that FreePort found free.
        CRMUI.apartmentInfoApi = $"http://127.0.0.1:{FreePort()}/";
        // The status server answers from the apartments.json file in the test output folder; J9's
        // expected Available, Sold and Booked results come from it.
        statusServer = StatusServer.Start(CRMUI.apartmentInfoApi, Path.Combine(AppContext.BaseDirectory, "apartments.json"));
        // Home needs only the HomeUI-tagged object, whose scale the tests read on entering and
        // leaving a tour, and an EventSystem.
        Engine.RegisterScene("Home", () =>
        {
            Tagged("HomeUI");
            new GameObject("EventSystem").AddComponent<EventSystem>();
        });
        Engine.RegisterScene("Gemini_CRM", BuildSalesView);
        Engine.RegisterScene("LoadingScene", () => Add<LoadingScene>());
        Engine.RegisterScene("Layout_A2", () =>
        {
            tour = Add<InteractiveFeatures>();
            tourTitle = Child(Add<TextFromCRM>().gameObject, "Title").AddComponent<Text>();
        });
        // currName is set to the sales view before the additive load, and one frame is run so that
        // the sales view builder has run and crm is set before any test uses it.
        Engine.Start("Home");
        SwitchScene.currName = "Gemini_CRM";
        SceneManager.LoadScene("Gemini_CRM", LoadSceneMode.Additive);
        Frames(1);
    }

    public override void Dispose()
    {
        // Closing the listener stops its port from answering after the test, while the engine
        // teardown in base.Dispose still runs.
        statusServer.Close();
        base.Dispose();
    }

    /// <summary>The sales view: a floor button ("1" = Floor4), info popup and plan per floor 4–29,
    /// and the "Type A 2" layout of floors 5, 21 and 28 (children: plan, floor label, apartment, unit, tour).</summary>
    void BuildSalesView()
    {
        crm = Add<CRMUI>();
        // "Loading....." is the placeholder the tests compare against. J9 waits for the text to
        // leave it, and closing a layout puts it back.
        crm.statusText.text = "Loading.....";
        crm.sendingText.gameObject.SetActive(false);
        crm.sentText.gameObject.SetActive(false);
        crm.floorPlanImageAndButtonsParent.AddComponent<Image>();
        // Floor buttons are named "1" to "26" for floors 4 to 29, so floor f is child f - 4 of
        // floorPanel. For example, floor 21 is button "18" at index 17, which J8 clicks and
        // OpenLayout reaches by GetChild(floor - 4).
        for (int f = 4; f <= 29; f++)
        {
            GameObject button = Child(crm.floorPanel, (f - 3).ToString());
            button.AddComponent<Image>();
            Child(button, "Icon");
            Child(button, "Name").AddComponent<Text>();
            // Each popup "Floor" + f has one child, "ViewPlan", which OpenLayout and J8 reach as
            // GetChild(0).
            Child(Child(crm.scrollContent, "Floor" + f, false), "ViewPlan");
            Child(crm.floorPlanImageAndButtonsParent, "Floor" + f, false);
        }
        // Compass is added after all the floor plans, so Shown lists it after the open floor, as
        // in { "Floor21", "Compass" }.
        Child(crm.floorPlanImageAndButtonsParent, "Compass", false);
        foreach (int f in new[] { 5, 21, 28 })
        {
            // The layout button under the floor's plan carries a "Scene" label naming Layout_A2,
            // the tour scene registered in the constructor.
            Label(Child(crm.floorPlanImageAndButtonsParent.transform.Find("Floor" + f).gameObject, "Type A 2"), "Scene", "Layout_A2");
            // Children are added in the order Plan, Floor, Apartment, Unit, Tour. The tests
            // therefore read index 1 as the floor label and click index 4 as the tour button.
            GameObject layout = Child(Child(crm.floorPlanImagesParent, "Floor" + f, false), "Type A 2", false);
            Child(layout, "Plan");
            // Only floor 28 gets a preset label. J10 expects it to survive opening, with a zero
            // sizeDelta, while floors 5 and 21 get a generated label sized 200 by 50.
            Label(layout, "Floor", f == 28 ? "28th FLOOR PENTHOUSE" : "");
            Label(layout, "Apartment", "2 Bedroom");
            // The unit label is the floor followed by "01", for example "2101" for floor 21.
            Label(layout, "Unit", f + "01");
            Child(layout, "Tour");
        }
        Child(crm.floorPlanImagesParent, "Legend", false);
    }

    static void Label(GameObject parent, string name, string text) => Child(parent, name).AddComponent<Text>().text = text;

    /// <summary>
    /// activeSelf reads each child's own flag and ignores its parents. The names come back in
    /// sibling order, which the array comparisons depend on.
    /// </summary>
    static string[] Shown(GameObject parent) =>
        parent.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

    /// <summary>
    /// Resolves the path "Floor5/Type A 2" for floor 5. It returns null if no such layout was
    /// built, which happens for any floor other than 5, 21 or 28.
    /// </summary>
    Transform Layout(int floor) => crm.floorPlanImagesParent.transform.Find("Floor" + floor + "/Type A 2");

    /// <summary>Floor button, "view plan" in its popup, then the layout button, which sets the unit first.</summary>
    void OpenLayout(int floor, string unit)
    {
        // The three clicks depend on each other and must run in this order: the popup, then its
        // plan, then the layout.
        Click(crm.floorPanel.transform.GetChild(floor - 4).gameObject, crm.InfoPopUp);
        Click(crm.scrollContent.transform.GetChild(floor - 4).GetChild(0).gameObject, crm.OpenFloorPlan);
        Click(crm.floorPlanImageAndButtonsParent.transform.Find("Floor" + floor + "/Type A 2").gameObject, () =>
        {
            // The unit is what the status query and the e-mail body use. For example, "501" makes
            // J9 see Available and J10 see "501 5th FLOOR".
            crm.SetUnitNumber(unit);
            crm.OpenIndividualsLayouts();
        });
    }

    /// <summary>Runs frames until the condition holds (replies come from servers on other threads).</summary>
    static void Until(Func<bool> condition)
    {
        var clock = Stopwatch.StartNew();
        // The limit is 15 seconds. The assertion after the loop checks the condition again, so a
        // timeout fails the test instead of returning silently.
        while (!condition() && clock.ElapsedMilliseconds < 15000)
        {
            Frames(1);
            // The short sleep gives server threads time to deliver between frames.
            Thread.Sleep(2);
        }
        Assert.True(condition());
    }

    static int FreePort()
    {
        // Port 0 lets the operating system choose a free port. The listener is stopped before
        // returning so the caller can bind that port; J10 also uses such a port with nothing on it
        // to make a send fail.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void J8_SalesViewFloorsAndLayouts()
    {
        // Opening the floor panel swaps the buttons: cancel is shown and select is hidden.
        Click(crm.selectButton, crm.OpenFloorPanel);
        Assert.True(crm.cancelButton.activeSelf && !crm.selectButton.activeSelf);
        // Index 17 is floor 21. The test expects only that floor's popup to be shown and its
        // button to turn white.
        Click(crm.floorPanel.transform.GetChild(17).gameObject, crm.InfoPopUp);
        Assert.Equal(new[] { "Floor21" }, Shown(crm.scrollContent));
        Assert.Equal(Color.white, crm.floorPanel.transform.GetChild(17).GetComponent<Image>().color);
        Click(crm.scrollContent.transform.GetChild(17).GetChild(0).gameObject, crm.OpenFloorPlan);
        Assert.Equal(new[] { "Floor21", "Compass" }, Shown(crm.floorPlanImageAndButtonsParent));
        // The ordinal suffix follows English rules, so 21 gives "21st Floor" and 5 gives "5th
        // Floor".
        Assert.Equal("21st Floor", crm.floorNumberText.text);
        Assert.True(crm.floorNumberText.gameObject.activeSelf);
        // Each cancel click closes one level: first the plan, then the floor panel, after which
        // nothing stays shown.
        Click(crm.cancelButton, crm.CloseFloorPlan);
        Click(crm.cancelButton, crm.CloseFloorPanel);
        Assert.Empty(Shown(crm.scrollContent));
        Assert.Empty(Shown(crm.floorPlanImageAndButtonsParent));
        Assert.True(crm.selectButton.activeSelf);

        OpenLayout(5, "501");
        Assert.Equal("5th Floor", crm.floorNumberText.text);
        // On entering a layout, the floor text keeps its value but is hidden; the layout's own
        // label gets the upper-case form with a fixed size.
        Assert.False(crm.floorNumberText.gameObject.activeSelf);
        Assert.True(Layout(5).gameObject.activeInHierarchy && crm.statusPanel.activeSelf);
        Assert.Equal("5th FLOOR", Layout(5).GetChild(1).GetComponent<Text>().text);
        Assert.Equal(new Vector2(200, 50), Layout(5).GetChild(1).GetComponent<RectTransform>().sizeDelta);
        Until(() => crm.statusText.text == "Available");
        // An address is typed here so the next assertions can show that closing the layout clears
        // it.
        crm.emailID.text = "buyer@example.com";
        Click(crm.cancelButton, crm.CloseIndividualsLayout);
        Assert.False(crm.statusPanel.activeSelf || Layout(5).gameObject.activeInHierarchy);
        // Closing the layout resets all three: the placeholder text, a black colour and an empty
        // address.
        Assert.Equal(("Loading.....", Color.black, ""), (crm.statusText.text, crm.statusText.color, crm.emailID.text));
        Assert.Equal("5th Floor", crm.floorNumberText.text.Trim());
        Click(crm.statusPanel, crm.OnBookOnlineClick);
        // The booking click is expected to open exactly one URL, under the booking site's prefix.
        Assert.StartsWith("https://booking.example/", Assert.Single(Application.OpenedURLs));

        // The layout's tour button: the sales view goes, the tour comes through the loading scene.
        OpenLayout(5, "501");
        // The tour button leaves through LoadingScene. Eight frames are enough for the sales view
        // to unload and Layout_A2 to load.
        Click(Layout(5).GetChild(4).gameObject, crm.b1);
        Frames(8);
        Assert.False(SceneManager.GetSceneByName("Gemini_CRM").isLoaded);
        Assert.True(SceneManager.GetSceneByName("Layout_A2").isLoaded);
        // HomeUI is shrunk to zero scale while a tour is open and restored to one on return, as
        // checked after the next return.
        Assert.Equal(Vector3.zero, GameObject.FindGameObjectWithTag("HomeUI").transform.localScale);
        Assert.True(tour.crmButton.activeSelf);
        // The tour's title gets the floor label that the sales view had set on the layout.
        Assert.Equal("5th FLOOR", tourTitle.text);

        // Back from the interior: the same popup, plan and layout are rebuilt without a click.
        Click(tour.crmButton, tour.OpenCRM);
        // Gemini_CRM is built again here, so crm, Layout(5) and the assertions below refer to the
        // new view.
        Frames(8);
        Assert.False(SceneManager.GetSceneByName("Layout_A2").isLoaded);
        Assert.Equal(Vector3.one, GameObject.FindGameObjectWithTag("HomeUI").transform.localScale);
        Assert.Equal(new[] { "Floor5" }, Shown(crm.scrollContent));
        Assert.Equal(new[] { "Floor5", "Compass" }, Shown(crm.floorPlanImageAndButtonsParent));
        Assert.True(Layout(5).gameObject.activeInHierarchy && crm.statusPanel.activeSelf);
        Assert.Equal("5th FLOOR", Layout(5).GetChild(1).GetComponent<Text>().text);
        Until(() => crm.statusText.text == "Available");

        // To the exterior and back from it: the way back to the exterior stays shown.
        Engine.RegisterScene("Exterior", () => tour = Add<InteractiveFeatures>());
        Click(crm.backToExterior1, () => crm.LoadScene("Exterior"));
        Frames(8);
        Click(tour.crmButton, tour.OpenCRMFromExterior);
        // Twelve frames are run because the return from the exterior is given more frames than the
        // interior return.
        Frames(12);
        // After a return from the exterior, the view offers the way back to the exterior and hides
        // the way home.
        Assert.True(crm.backToExterior.activeSelf);
        Assert.False(crm.backToHome.activeSelf);
    }

    [Fact]
    public void J9_ApartmentStatus()
    {
        // Each unit is opened, then the test waits for the status to leave the placeholder,
        // records it, and closes the layout. Closing resets the text, so the next unit starts from
        // "Loading.....".
        var seen = new[] { (5, "501"), (21, "2101"), (5, "503") }.Select(u =>
        {
            OpenLayout(u.Item1, u.Item2);
            Until(() => crm.statusText.text != "Loading.....");
            var result = (crm.statusText.text, crm.statusText.color);
            Click(crm.cancelButton, crm.CloseIndividualsLayout);
            return result;
        }).ToArray();
        Assert.Equal(new[] { ("Available", Color.green), ("Sold", Color.red), ("Booked", new Color(0.94f, 0.38f, 0f)) }, seen);

        // Unit 599 has no entry, so the static apiStatus becomes "Unknown". After one more frame,
        // the text is expected to keep the placeholder and black colour.
        OpenLayout(5, "599");
        Until(() => CRMUI.apiStatus == "Unknown");
        Frames(1);
        Assert.Equal(("Loading.....", Color.black), (crm.statusText.text, crm.statusText.color));
    }

    [Fact]
    public void J10_EmailFloorPlan()
    {
        // These bytes are what the attachment must carry, checked below in base64.
        byte[] plan = Encoding.ASCII.GetBytes("JPEG plan of type A 2");
        // Disposal at the end of the test stops the server and removes its certificate from the
        // root store.
        using var smtp = new MailServer();
        SendPlan("5th_to_27th_Floor", plan, 5, "501");
        // Secure records whether the session had switched to TLS by the time the message was
        // saved.
        Assert.True(smtp.Secure);
        Assert.Equal("buyer@example.com", smtp.To);
        Assert.Contains("Subject: Symphony Floor Plan Details", smtp.Raw);
        Assert.Contains("501 5th FLOOR=0A2 Bedroom", smtp.Raw); // quoted-printable "\n"
        Assert.Contains("name=TypeA2.jpg", smtp.Raw);
        Assert.Contains(Convert.ToBase64String(plan), smtp.Raw);
        // The attachment is expected to leave no copy in the persistent data folder.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "TypeA2.jpg")));
        Assert.False(crm.sendingText.gameObject.activeSelf);
        // SendPlan returned as soon as "sent" appeared. The text is expected to be still shown 1.4
        // seconds later and gone after 1.6 seconds.
        Seconds(1.4f);
        Assert.True(crm.sentText.gameObject.activeSelf);
        Seconds(0.2f);
        Assert.False(crm.sentText.gameObject.activeSelf);

        // A second send of the same layout still finds it, as does a return from its interior.
        smtp.Raw = null;
        Click(crm.statusPanel, crm.OnSendEmailCLick);
        Until(() => smtp.Raw != null);
        Assert.Contains("501 5th FLOOR=0A2 Bedroom", smtp.Raw);

        // A failed send (no server at the port) and an empty or malformed address end with
        // neither "sending" nor "sent" shown, and nothing is delivered.
        smtp.Raw = null;
        // Nothing listens on this new port, so the connection fails, while the mail server stays
        // on its old port and Raw stays null.
        CRMUI.smtpPort = FreePort();
        // The same outcome is expected for a refused connection, an empty address and an address
        // without "@".
        foreach (string address in new[] { "buyer@example.com", "", "buyer" })
        {
            crm.emailID.text = address;
            Click(crm.statusPanel, crm.OnSendEmailCLick);
            Seconds(2);
            Assert.False(crm.sendingText.gameObject.activeSelf || crm.sentText.gameObject.activeSelf);
        }
        Assert.Null(smtp.Raw);
        // After the failed sends, a round trip through the tour still restores layout 5.
        Click(Layout(5).GetChild(4).gameObject, crm.b1);
        Frames(8);
        Click(tour.crmButton, tour.OpenCRM);
        Frames(8);
        Assert.True(Layout(5).gameObject.activeInHierarchy);
    }

    [Fact]
    public void J10_FloorRulesForLabelAndPlanFolder()
    {
        OpenLayout(21, "2101");
        // Floor 21 gets the "st" suffix in the layout label as well.
        Assert.Equal("21st FLOOR", Layout(21).GetChild(1).GetComponent<Text>().text);
        Click(crm.cancelButton, crm.CloseIndividualsLayout);

        // Floor 28 keeps its own label and size, and its plan comes from its own folder.
        byte[] plan = Encoding.ASCII.GetBytes("JPEG plan of the 28th floor");
        using var smtp = new MailServer();
        // Floor 28 reads its plan from the "28th_Floor" folder, and floors 5 to 27 from
        // "5th_to_27th_Floor".
        SendPlan("28th_Floor", plan, 28, "2801");
        // The label of floor 28 keeps its zero size instead of being resized to 200 by 50 like
        // floor 5.
        Assert.Equal(Vector2.zero, Layout(28).GetChild(1).GetComponent<RectTransform>().sizeDelta);
        Assert.Contains("2801 28th FLOOR PENTHOUSE=0A2 Bedroom", smtp.Raw);
        Assert.Contains(Convert.ToBase64String(plan), smtp.Raw);
    }

    /// <summary>Puts the plan image in the StreamingAssets folder, opens the layout and sends it by e-mail.</summary>
    void SendPlan(string folder, byte[] plan, int floor, string unit)
    {
        // CreateDirectory does nothing if the folder exists, so repeated sends can share a folder.
        Directory.CreateDirectory(Path.Combine(Application.streamingAssetsPath, folder));
        File.WriteAllBytes(Path.Combine(Application.streamingAssetsPath, folder, "TypeA2.jpg"), plan);
        OpenLayout(floor, unit);
        crm.emailID.text = "buyer@example.com";
        Click(crm.statusPanel, crm.OnSendEmailCLick);
        // "sent" appears only after delivery, so once this returns, smtp.Raw holds the message.
        Until(() => crm.sentText.gameObject.activeSelf);
    }

    /// <summary>An SMTP server on 127.0.0.1 offering STARTTLS with a self-signed certificate for
    /// localhost that the current user's root store trusts while it runs; CRMUI is pointed at it.
    /// Its message store is a separate object, since the server disposes the store after each mail.</summary>
    sealed class MailServer : IDisposable
    {
        /// <summary>
        /// This is a copy made from the raw certificate bytes only, so no private key is added to
        /// the root store. The server keeps the original.
        /// </summary>
        readonly X509Certificate2 trusted;
        /// <summary>
        /// Cancelling this token ends the StartAsync loop in Dispose.
        /// </summary>
        readonly CancellationTokenSource stop = new CancellationTokenSource();
        /// <summary>
        /// These fields are written by Store on a server thread and read by the test thread. The
        /// tests set Raw to null to wait for a new message.
        /// </summary>
        public string To, Raw;
        public bool Secure;

        public MailServer()
        {
            using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("localhost");
            names.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            // Validity runs from a day before now to a day after, so the certificate is valid
            // during the test.
            X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            trusted = X509CertificateLoader.LoadCertificate(certificate.RawData);
            // Adding the certificate to the current user's root store lets chain validation accept
            // the self-signed certificate.
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(trusted);
            }
            // Host and port are static on CRMUI, so each MailServer points every later send at its
            // own new port.
            CRMUI.smtpHost = "127.0.0.1";
            CRMUI.smtpPort = FreePort();
            // Giving the endpoint a certificate makes the server able to upgrade connections to
            // TLS.
            ISmtpServerOptions options = new SmtpServerOptionsBuilder().ServerName("localhost")
                .Endpoint(e => e.Endpoint(new IPEndPoint(IPAddress.Loopback, CRMUI.smtpPort)).Certificate(certificate)).Build();
            var services = new ServiceProvider();
            services.Add(new Store { Server = this });
            // The start task is discarded on purpose; the server runs until stop is cancelled.
            _ = new SmtpServer.SmtpServer(options, services).StartAsync(stop.Token);
        }

        sealed class Store : MessageStore
        {
            public MailServer Server;

            /// <summary>
            /// Runs once per received message. It records whether the pipe was secured, only the
            /// first recipient, and the whole message decoded as UTF-8, then answers OK.
            /// </summary>
            public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken token)
            {
                Server.Secure = context.Pipe.IsSecure;
                Server.To = transaction.To[0].User + "@" + transaction.To[0].Host;
                Server.Raw = Encoding.UTF8.GetString(buffer.ToArray());
                return Task.FromResult(SmtpResponse.Ok);
            }
        }

        public void Dispose()
        {
            // Cancel the server, then remove the certificate from the store through the copy that
            // was added.
            stop.Cancel();
            using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(trusted);
        }
    }
}
