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
using ixsavo.ios.view;
using ixsavo.model.design;
using ixsavo.view.components;
using ixsavo.view.design;
using ixsavo.view.home;
using ixsavo.view.settings;
using ixtaro.ios.view;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.view;
using Newtonsoft.Json;
using UIKit;
using Xunit;

/// The home screen's toolbars as a user meets them from Main: Link and PDF of the selected design, the settings, opening a file.
public class HomeToolbarTests : IDisposable {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static IPortableController top => ((NativeIosController)navigation.TopViewController).portableController;
    /// <summary>
    /// Static is included because the save dialog's document controller and Main are static.
    /// </summary>
    const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own portal and beam id, and
    /// Dispose runs after each.
    /// </summary>
    readonly PortalServer portal = new();
    readonly BeamAnalysisFile beam = new() {
        id = Guid.NewGuid().ToString("N"), revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Deck joist", designMethod = "ASD", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
        beamLength = value_with_units.fromDouble(10, LengthUnits.Foot.key), pointLoads = [], distributedLoads = [], supports = [],
    };

    /// Starts the app again, as after its process ended: its windows go, and Application.Main runs as iOS runs it. Its home screen.
    internal static DesignListView start() {
        AppStart.ensureStarted();
        // The window list is private; clearing it after each root controller disappears leaves
        // Main a bare application.
        var windows = (System.Collections.IList)typeof(UIApplication).GetField("windows", hidden).GetValue(UIApplication.SharedApplication);
        foreach (UIWindow window in windows) typeof(UIViewController).GetMethod("disappear", hidden).Invoke(window.RootViewController, null); // its screens go
        windows.Clear();
        typeof(ixtaro.app.Application).GetMethod("Main", hidden).Invoke(null, new object[] { new string[0] });
        return ((DesignListActivity)((NativeIosController)navigation.ViewControllers[0]).portableController).view;
    }

    /// <summary>
    /// Dispose deletes the beam only if this test stored it.
    /// </summary>
    bool stored;
    DesignListView startWithBeamStored() {
        AppStart.ensureStarted();
        user_context.daos["beam-analysis"].store(null, beam);
        stored = true;
        var home = start();
        // Set after start(), so the Link and PDF requests that follow go to this test's portal.
        Configuration.Current = new Configuration { DesignPortalUrl = portal.url };
        return home;
    }

    public void Dispose() {
        // A sheet left presented would sit over the next test's screens.
        if (navigation.PresentedViewController != null) navigation.DismissViewController(false, null);
        portal.Dispose();
        if (stored) user_context.daos["beam-analysis"].delete_by_id(beam.id);
    }

    /// <summary>
    /// Runs the main loop, then checks, up to 500 times with 10 ms sleeps between (about 5 s);
    /// TimeoutException if nothing shows.
    /// </summary>
    static T waitFor<T>(Func<T> shown) where T : class {
        for (var i = 0; i < 500; i++, Thread.Sleep(10)) {
            MainLoop.run();
            if (shown() is { } found) return found;
        }
        throw new TimeoutException();
    }

    static PortableCellView card(DesignListView home, string type, string id) => HomeScreenTests.reach(home.children.OfType<CardListView>().Single(), type, id);

    static HomeTopRightToolbar rightToolbar(DesignListView home) => home.children.OfType<HomeTopRightToolbar>().Single();
    static HomeTopLeftToolbar leftToolbar(DesignListView home) => home.children.OfType<HomeTopLeftToolbar>().Single();

    [Fact]
    public void link_on_the_home_toolbar_shares_the_selected_designs_portal_link_which_opens_that_design() {
        var home = startWithBeamStored();

        Finger.tap(card(home, "beam-analysis", beam.id));
        Finger.tap(rightToolbar(home).exportLinkButton);

        var sheet = waitFor(() => navigation.PresentedViewController as UIActivityViewController);
        var link = ((UIActivityItemSource)sheet.ActivityItems.Single()).GetItemForActivity(sheet, null).ToString();
        Assert.StartsWith(portal.url + "/oauth1/launch?beam-analysis=", link);
        // The link itself serves the shared package as JSON.
        var shared = JsonConvert.DeserializeObject<DesignFilesPackage>(new HttpClient().GetStringAsync(link).Result).beam_design;
        Assert.Equal((beam.id, "Deck joist", 10.0, LengthUnits.Foot.key), (shared.id, shared.title, shared.beamLength.Value.value, shared.beamLength.Value.units));
    }

    [Fact]
    public void pdf_on_the_home_toolbar_saves_the_portals_pdf_of_the_selected_design_with_its_length_in_its_own_units() {
        var home = startWithBeamStored();

        Finger.tap(card(home, "beam-analysis", beam.id));
        Finger.tap(rightToolbar(home).exportPdfButton);
        var done = waitFor(() => navigation.TopViewController as UIDocumentViewController).NavigationItem.LeftBarButtonItem;
        ((EventHandler)typeof(UIBarButtonItem).GetField("Clicked", hidden).GetValue(done))(done, EventArgs.Empty);
        navigation.PopViewController(false);

        // The save dialog keeps the last document controller in a static field.
        var file = (UIDocumentInteractionController)typeof(NativeIosSaveFileDialog).GetField("documentControllerRef", hidden).GetValue(null);
        // Latin1 maps each byte to one character, so the binary PDF reads as text without decode
        // errors; the Tj text operators match only in content that is not compressed.
        var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(file.Url.Path));
        Assert.Equal("Deck joist.pdf", file.Name);
        Assert.Contains("(Deck joist) Tj", pdf);
        Assert.Contains("(Length: 10 ft) Tj", pdf);
    }

    [Fact]
    public void link_on_the_home_toolbar_shares_a_selected_frame_design_with_its_members() {
        AppStart.ensureStarted();
        var id = Guid.NewGuid().ToString("N");
        vector_with_units at(double x) => new() { x = value_with_units.fromDouble(x, LengthUnits.Meter.key), y = value_with_units.fromDouble(0, LengthUnits.Meter.key) };
        user_context.daos["frame-design"].store(null, new FrameDesignFile { id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Carport", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            format = new report_formatting(), nodes = [new frame_node { id = "0", position = at(0) }, new frame_node { id = "1", position = at(4) }], connections = [new frame_connection { id = "c0", start = "0", end = "1" }] });
        var home = start();
        Configuration.Current = new Configuration { DesignPortalUrl = portal.url };

        Finger.tap(card(home, "frame-design", id));
        Finger.tap(rightToolbar(home).exportLinkButton);

        var sheet = waitFor(() => navigation.PresentedViewController as UIActivityViewController);
        var link = ((UIActivityItemSource)sheet.ActivityItems.Single()).GetItemForActivity(sheet, null).ToString();
        var shared = JsonConvert.DeserializeObject<DesignFilesPackage>(new HttpClient().GetStringAsync(link).Result);
        // Two nodes and one connection give one member beam.
        Assert.Equal((id, "Carport", 2, 1), (shared.frame_design.id, shared.frame_design.title, shared.frame_design.nodes.Length, shared.frame_beams.Length));
        user_context.daos["frame-design"].delete_by_id(id);
    }

    [Fact]
    public void with_the_portal_stopped_link_shows_the_apps_message() {
        var home = startWithBeamStored();
        // Stopping the portal first makes the request fail; Dispose disposing it again follows.
        portal.Dispose();

        Finger.tap(card(home, "beam-analysis", beam.id));
        Finger.tap(rightToolbar(home).exportLinkButton);

        var alert = waitFor(() => UIApplication.SharedApplication.AlertViews.LastOrDefault(a => a.Visible && a.Message.StartsWith("The server could not be reached")));
        // A failed request presents no share sheet.
        Assert.Null(navigation.PresentedViewController);
        alert.DismissWithClickedButtonIndex(0, false);
    }

    [Theory]
    [InlineData(1024, 1366)]
    [InlineData(1366, 1024)] // landscape: the toolbars beside the list and the preview
    public void a_design_deleted_then_imported_again_from_its_file_is_listed(int width, int height) {
        var iPad = UIScreen.MainScreen.Bounds;
        UIScreen.MainScreen.Bounds = new CoreGraphics.CGRect(0, 0, width, height);
        try { deleteThenImport(startWithBeamStored()); }
        finally { UIScreen.MainScreen.Bounds = iPad; start(); }
    }

    void deleteThenImport(DesignListView home) {
        // Named by the beam's id, so parallel runs with other beams use separate files.
        var path = Path.Combine(Path.GetTempPath(), beam.id + ".ixsavo");
        File.WriteAllText(path, JsonConvert.SerializeObject(new DesignFilesPackage { version = DesignFilesPackage.currentVersion, beam_design = beam }));

        Finger.tap(card(home, "beam-analysis", beam.id).children.OfType<RoundButtonUIViewEx>().Single());
        var menu = (UIAlertController)navigation.PresentedViewController;
        navigation.DismissViewController(false, null);
        var delete = menu.Actions.Single(a => a.Title == "Delete");
        ((Action<UIAlertAction>)typeof(UIAlertAction).GetField("handler", hidden).GetValue(delete))(delete);
        // The design must be gone before the import, or the final check would pass without it.
        Assert.DoesNotContain(("beam-analysis", beam.id), home.children.OfType<CardListView>().Single().Rows);

        Finger.tap(leftToolbar(home).openFileButton);
        ((UIDocumentPickerViewController)navigation.TopViewController.PresentedViewController).SimulatePick(NSUrl.FromFilename(path));
        // Lets the import finish before the list is read.
        MainLoop.run();

        Assert.Contains(("beam-analysis", beam.id), home.children.OfType<CardListView>().Single().Rows);
        Assert.Contains(user_context.daos["beam-analysis"].all(null), h => h.info.id == beam.id);
        File.Delete(path);
    }
}
