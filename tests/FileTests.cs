using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;
using UIKit;
using beamer.common.constants;
using frame.model.file;
using frame.service.api;
using ixsavo.common.dao.design.dto;
using ixsavo.common.util;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.components;
using ixsavo.view.design;
using ixsavo.view.design.editor;
using ixsavo.view.home;
using ixtaro.ios.view;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.apps.persistence;
using jalrofen.view;
using Newtonsoft.Json;
using Xunit;

/// Save and export, open a file, import a package: through the design screen's and the home screen's buttons.
public class FileTests {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);
    /// <summary>
    /// Reaches non-public members through reflection, since the alert's and the bar button's
    /// handlers are fired directly below.
    /// </summary>
    const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    static BeamAnalysisFile beam(string title) => new BeamAnalysisFile {
        id = Guid.NewGuid().ToString("N"), revision = "r1", version = BeamAnalysisFile.currentVersion, title = title, designMethod = "LRFD", beamLength = m(6),
        updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), pointLoads = [], distributedLoads = [],
        supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = m(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = m(6) } },
    };

    static void tap(IPortableView button) {
        var native = (UIView)button.nativeView;
        // The touch begins and ends at the same point inside the button.
        var at = new NSSet(new UITouch(native, new CGPoint(2, 2), new CGPoint(2, 2)));
        native.TouchesBegan(at, new UIEvent());
        native.TouchesEnded(at, new UIEvent());
        MainLoop.run();
    }

    /// Picks the menu's option as the user would (the menu goes away first).
    static void choose(string option) {
        var menu = (UIAlertController)navigation.PresentedViewController;
        // The menu is dismissed first, as a user's pick would. The handler is then read from the
        // action's non-public field and called.
        navigation.DismissViewController(false, null);
        var action = menu.Actions.Single(a => a.Title == option);
        ((Action<UIAlertAction>)typeof(UIAlertAction).GetField("handler", hidden).GetValue(action))(action);
        MainLoop.run();
    }

    static DesignListView openHome() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<DesignListActivity>(new user_context(), null, default);
        MainLoop.run();
        return ((DesignListActivity)((NativeIosController)navigation.TopViewController).portableController).view;
    }

    /// Taps the home screen's open button and picks the file in the document picker.
    static CardListView openFileAtHome(string path) {
        var home = openHome();
        Finger.tap(home.children.OfType<HomeTopLeftToolbar>().Single().openFileButton);
        var picker = (UIDocumentPickerViewController)navigation.TopViewController.PresentedViewController;
        // Picks the file as if it were chosen in the document picker.
        picker.SimulatePick(NSUrl.FromFilename(path));
        MainLoop.run();
        // The picker must have gone away after the pick.
        Assert.Null(navigation.TopViewController.PresentedViewController);
        return home.children.OfType<CardListView>().Single();
    }

    static string packageFile(DesignFilesPackage package) {
        // A unique temporary path with the package's .ixsavo extension.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ixsavo");
        File.WriteAllText(path, JsonConvert.SerializeObject(package));
        return path;
    }

    [Fact]
    public void the_design_screens_file_export_writes_a_date_named_package_that_imports_back_whole() {
        AppStart.ensureStarted();
        var user = new user_context();
        var stored = beam("Floor beam");
        user_context.daos["beam-analysis"].store(user, stored);
        design_handle handle = null;
        user_context.daos["beam-analysis"].type_iterator.beam_from_handle(user, "beam-analysis", stored.id).subscribe(h => handle = h, e => throw e);
        // A copy of the loaded model with the collection set, pushed as the home screen would push
        // it.
        Platform.Current.UIFramework.pushp<DesignViewActivity>(user, (BeamAnalysisModel)handle.analysisModel.load() with { collection = "beam-analysis" }, default);
        MainLoop.run();
        var view = ((DesignViewActivity)((NativeIosController)navigation.TopViewController).portableController).view;
        var toolbar = view.children.OfType<DesignViewTopToolbar>().Single();

        // Share shows the export button that is tapped next.
        tap(toolbar.children.OfType<RoundButtonUIViewEx>().Single(b => b.text == "Share"));
        tap(toolbar.children.OfType<ExportToFileButton>().Single());
        // Names the file with today's date and the design's title.
        choose("Date and name");
        var document = Assert.IsType<UIDocumentViewController>(navigation.TopViewController);
        // The Done button's Clicked handler is read from its backing field and called, and then
        // the document view is popped.
        var done = document.NavigationItem.LeftBarButtonItem;
        ((EventHandler)typeof(UIBarButtonItem).GetField("Clicked", hidden).GetValue(done))(done, EventArgs.Empty);
        navigation.PopViewController(false);

        // The save dialog keeps its document controller in a static field. Its name and URL show
        // the written file.
        var file = (UIDocumentInteractionController)typeof(NativeIosSaveFileDialog).GetField("documentControllerRef", hidden).GetValue(null);
        Assert.Equal($"{DateTime.Now:yyyy-MM-dd} Floor beam.ixsavo", file.Name);
        PackageImportService.import(file.Url.Path, user);
        var read = DesignFilesPackage.read_design_package_for(file.Url.Path);
        // Compared as JSON, so every serialized field must match without relying on an Equals on
        // the model.
        Assert.Equal(JsonConvert.SerializeObject(view.controller.model.design), JsonConvert.SerializeObject(read.beam_design));
        File.Delete(file.Url.Path);
        user_context.daos["beam-analysis"].delete_by_id(stored.id);
    }

    [Fact]
    public void a_package_file_opened_at_home_keeps_its_beam_design_which_the_home_screen_lists() {
        var design = beam("Imported beam");
        var path = packageFile(new DesignFilesPackage { version = DesignFilesPackage.currentVersion, beam_design = design });

        var list = openFileAtHome(path);

        // Rows hold (collection, id) pairs.
        Assert.Contains(("beam-analysis", design.id), list.Rows);
        var kept = PersistenceService.Current().loadObject<BeamAnalysisFile>(null, "beam-analysis", design.id, null);
        Assert.Equal(JsonConvert.SerializeObject(design), JsonConvert.SerializeObject(kept));
        File.Delete(path);
        user_context.daos["beam-analysis"].delete_by_id(design.id);
    }

    [Fact]
    public void a_package_file_of_another_format_version_opened_at_home_keeps_nothing() {
        var design = beam("Old beam");
        var path = packageFile(new DesignFilesPackage { version = "0.3", beam_design = design });

        var list = openFileAtHome(path);

        // A refused package adds no row and stores nothing; loadObject gives null for the missing
        // id.
        Assert.DoesNotContain(("beam-analysis", design.id), list.Rows);
        Assert.Null(PersistenceService.Current().loadObject<BeamAnalysisFile>(null, "beam-analysis", design.id, null));
        File.Delete(path);
    }

    [Fact]
    public void a_frame_package_keeps_each_members_beam_under_its_members_id() {
        AppStart.ensureStarted();
        var frame = new FrameDesignFile { id = Guid.NewGuid().ToString("N"), revision = "r1", version = FrameDesignFile.currentVersion, title = "Portal",
            nodes = [], connections = [new frame_connection { id = "c0", start = "0", end = "1" }, new frame_connection { id = "c1", start = "1", end = "2" }], format = new report_formatting() };
        var package = new DesignFilesPackage { version = DesignFilesPackage.currentVersion, frame_design = frame,
            frame_beams = [new() { beam_design = beam("first") }, new() { beam_design = beam("second") }] };

        // Beams pair with connections by position: the first with c0, the second with c1.
        PackageImportService.unpack(package, null, "frame-design");

        // Each member's beam is kept under its connection's id, in the collection "frame-beam/"
        // plus the frame's id. ?. gives null for a beam that is not found.
        var beams = frame.connections.Select(c => PersistenceService.Current().loadObject<BeamAnalysisFile>(null, "frame-beam/" + frame.id, c.id, null)?.title);
        Assert.Equal(new[] { "first", "second" }, beams);
        user_context.daos["frame-design"].delete_by_id(frame.id);
    }
}
