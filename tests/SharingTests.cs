using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using DesignPortal;
using Foundation;
using frame.model.file;
using frame.view.editor.view;
using ixsavo.model.design;
using ixsavo.view.components;
using ixsavo.view.design.editor;
using ixtaro.ios.view;
using jalrofen.app;
using jalrofen.apps.persistence;
using ixtaro.numerics;
using jalrofen.view;
using Newtonsoft.Json;
using UIKit;
using Xunit;

/// The design screen's Share buttons through the design portal, here its stand-in on a free local port.
public class SharingTests : IDisposable {
    readonly PortalServer portal = new();
    /// <summary>
    /// Each test gets its own collection name, so Dispose removes only this test's revision
    /// directory.
    /// </summary>
    readonly string collection = "tests-" + Guid.NewGuid().ToString("N");
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;

    public SharingTests() {
        AppStart.ensureStarted();
        // The app is pointed at the local portal before any Share tap.
        Configuration.Current = new Configuration { DesignPortalUrl = portal.url };
    }

    public void Dispose() {
        // A share sheet left presented would be found at once by the next test's waitFor.
        if (navigation.PresentedViewController != null) navigation.DismissViewController(false, null);
        portal.Dispose();
        if (Directory.Exists(RevisionStore.fsPath(collection))) Directory.Delete(RevisionStore.fsPath(collection), true);
    }

    /// Runs the main loop until the portal has answered and the app has shown what it answered.
    static T waitFor<T>(Func<T> shown) where T : class {
        // 500 rounds of 10 ms give the portal about 5 s before a TimeoutException.
        for (var i = 0; i < 500; i++, Thread.Sleep(10)) {
            // Running the main loop lets callbacks queued on the main thread run between checks.
            MainLoop.run();
            if (shown() is { } found) return found;
        }
        throw new TimeoutException();
    }

    /// The link in the share sheet the app shows.
    static (UIActivityViewController sheet, string link) sharedLink() {
        var sheet = waitFor(() => navigation.PresentedViewController as UIActivityViewController);
        // The sheet holds one item source, and the item it yields is the link.
        return (sheet, ((UIActivityItemSource)sheet.ActivityItems.Single()).GetItemForActivity(sheet, null).ToString());
    }

    /// Taps Done on the save dialog the app pushed (taps times), and takes the dialog away.
    static void saveDialogDone(int taps = 1) {
        var done = waitFor(() => navigation.TopViewController as UIDocumentViewController).NavigationItem.LeftBarButtonItem;
        // UIBarButtonItem is given no public way here to raise Clicked, so its handlers are read
        // from the private field and called. The PDF export needs two taps.
        for (var i = 0; i < taps; i++) ((EventHandler)typeof(UIBarButtonItem).GetField("Clicked", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(done))(done, EventArgs.Empty);
        // The dialog is popped so it is no longer the top controller for later steps.
        navigation.PopViewController(false);
    }

    static RoundButtonUIViewEx exportButton<T>(DesignView view) where T : RoundButtonUIViewEx {
        var toolbar = view.children.OfType<DesignViewTopToolbar>().Single();
        // Share reveals the toolbar's export buttons; T chooses which one is returned.
        DesignViewTests.tap(toolbar.children.OfType<RoundButtonUIViewEx>().Single(b => b.text == "Share"));
        return toolbar.children.OfType<T>().Single();
    }

    [Fact]
    public void a_beam_design_shared_as_a_link_is_uploaded_to_the_portal_whose_link_opens_the_same_design() {
        var view = DesignViewTests.open();

        DesignViewTests.tap(exportButton<ExportLinkButton>(view));
        var (sheet, link) = sharedLink();

        // The link's query names the design type, followed by the uploaded design.
        Assert.StartsWith(portal.url + "/oauth1/launch?beam-analysis=", link);
        // Fetching the link returns the package as JSON, with the beam under beam_design.
        var shared = JsonConvert.DeserializeObject<DesignFilesPackage>(new HttpClient().GetStringAsync(link).Result).beam_design;
        var design = (BeamAnalysisFile)view.controller.model.design;
        // Id, title, 6 m span and two supports must match the design on screen.
        Assert.Equal((design.id, "Floor beam", 6.0, 2), (shared.id, shared.title, shared.beamLength.Value.value, shared.supports.Count));

        var openHere = sheet.ApplicationActivities.OfType<CustomBrowserActivity>().Single();
        // The activity is prepared with the link before Perform opens it in the app.
        openHere.Prepare(new NSObject[] { new NSUrl(link) });
        openHere.Perform();
        Assert.Equal(link, UIApplication.SharedApplication.OpenedUrls.Last().ToString());
    }

    [Fact]
    public void a_beam_design_exported_as_pdf_saves_the_portals_pdf_of_it() {
        var view = DesignViewTests.open();

        DesignViewTests.tap(exportButton<ExportPdfButton>(view));
        saveDialogDone(taps: 2);

        // The save dialog keeps the document controller in a private static field, so it is read
        // through reflection.
        var file = (UIDocumentInteractionController)typeof(NativeIosSaveFileDialog).GetField("documentControllerRef", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // Latin-1 maps every byte to one character, so binary PDF streams still compare as text.
        var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(file.Url.Path));
        Assert.Equal("Floor beam.pdf", file.Name);
        Assert.StartsWith("%PDF-1.4", pdf);
        // The title must appear as drawn text inside the PDF, not only in the file name.
        Assert.Contains("(Floor beam) Tj", pdf);
        Assert.EndsWith("%%EOF\n", pdf);
    }

    [Fact]
    public void a_frame_design_shared_from_the_frame_designers_toolbar_is_uploaded_with_its_members_its_link_opens_it_and_its_pdf_is_saved() {
        var id = Guid.NewGuid().ToString("N");
        // Nodes lie on the x axis, so nodes at 0 and 5 m give one 5 m member.
        vector_with_units at(double x) => new() { x = value_with_units.fromDouble(x, LengthUnits.Meter.key), y = value_with_units.fromDouble(0, LengthUnits.Meter.key) };
        user_context.daos["frame-design"].store(null, new FrameDesignFile {
            id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Portal frame", format = new report_formatting(), updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            nodes = [new frame_node { id = "0", position = at(0) }, new frame_node { id = "1", position = at(5) }], connections = [new frame_connection { id = "c0", start = "0", end = "1" }],
        });
        var home = HomeScreenTests.openHome();
        Finger.tap(HomeScreenTests.reach(HomeScreenTests.cards(home), "frame-design", id));
        Finger.tap(home.children.OfType<ixsavo.view.home.HomeTopRightToolbar>().Single().editButton);
        var screen = ((FrameDesignViewActivity)((NativeIosController)navigation.TopViewController).portableController).view;

        var toolbar = screen.children.OfType<FrameDesignViewTopToolbar>().Single();
        Finger.tap(toolbar.children.OfType<ExportLinkButton>().Single());
        var link = sharedLink().link;

        Assert.StartsWith(portal.url + "/oauth1/launch?frame-design=", link);
        var shared = JsonConvert.DeserializeObject<DesignFilesPackage>(new HttpClient().GetStringAsync(link).Result);
        // One connection gives exactly one frame beam, and its length is the 5 m between the
        // nodes.
        Assert.Equal(("Portal frame", 2, 5.0), (shared.frame_design.title, shared.frame_design.nodes.Length, shared.frame_beams.Single().beam_design.beamLength.Value.value));

        Finger.tap(toolbar.children.OfType<ExportPdfButton>().Single());
        saveDialogDone();
        var file = (UIDocumentInteractionController)typeof(NativeIosSaveFileDialog).GetField("documentControllerRef", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.Equal("Portal frame.pdf", file.Name);
        Assert.Contains("(Portal frame) Tj", Encoding.Latin1.GetString(File.ReadAllBytes(file.Url.Path)));
        user_context.daos["frame-design"].delete_by_id(id);
    }

    [Fact]
    public void an_html_file_given_to_the_save_dialog_opens_on_the_share_page() {
        DesignViewTests.open();

        // An HTML file is not saved locally. After Done, it opens on the share page.
        _ = Platform.Current.UIFramework.saveFileDialog("Report", "", Encoding.UTF8.GetBytes("<p>6 m</p>"), "report.html", "text/html", null);
        saveDialogDone();

        // The opened URL carries the file name and the content as query parameters.
        Assert.StartsWith("https://share.example/share?prettyFileName=report.html&content=", UIApplication.SharedApplication.OpenedUrls.Last().ToString());
    }
}
