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
    const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    readonly PortalServer portal = new();
    readonly BeamAnalysisFile beam = new() {
        id = Guid.NewGuid().ToString("N"), revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Deck joist", designMethod = "ASD", updatedOn = DateTime.UtcNow.Ticks,
        beamLength = value_with_units.fromDouble(10, LengthUnits.Foot.key), pointLoads = [], distributedLoads = [], supports = [],
    };

    /// Starts the app again, as after its process ended: its windows go, and Application.Main runs as iOS runs it. Its home screen.
    internal static DesignListView start() {
        AppStart.ensureStarted();
        ((System.Collections.IList)typeof(UIApplication).GetField("windows", hidden).GetValue(UIApplication.SharedApplication)).Clear();
        typeof(ixtaro.app.Application).GetMethod("Main", hidden).Invoke(null, new object[] { new string[0] });
        return ((DesignListActivity)((NativeIosController)navigation.ViewControllers[0]).portableController).view;
    }

    DesignListView startWithBeamStored() {
        AppStart.ensureStarted();
        user_context.daos["beam-analysis"].store(null, beam);
        var home = start();
        Configuration.Current = new Configuration { DesignPortalUrl = portal.url };
        return home;
    }

    public void Dispose() {
        if (navigation.PresentedViewController != null) navigation.DismissViewController(false, null);
        portal.Dispose();
        user_context.daos["beam-analysis"].delete_by_id(beam.id);
    }

    static T waitFor<T>(Func<T> shown) where T : class {
        for (var i = 0; i < 500; i++, Thread.Sleep(10)) {
            MainLoop.run();
            if (shown() is { } found) return found;
        }
        throw new TimeoutException();
    }

    static DesignCardCellView card(DesignListView home, string id) {
        var list = home.children.OfType<CardListView>().Single();
        return (DesignCardCellView)list.Cells[Array.IndexOf(list.Rows, ("beam-analysis", id))];
    }

    static HomeTopRightToolbar rightToolbar(DesignListView home) => home.children.OfType<HomeTopRightToolbar>().Single();
    static HomeTopLeftToolbar leftToolbar(DesignListView home) => home.children.OfType<HomeTopLeftToolbar>().Single();

    [Fact]
    public void a_design_deleted_then_imported_again_from_its_file_is_listed() {
        var home = startWithBeamStored();
        var path = Path.Combine(Path.GetTempPath(), beam.id + ".ixsavo");
        File.WriteAllText(path, JsonConvert.SerializeObject(new DesignFilesPackage { version = DesignFilesPackage.currentVersion, beam_design = beam }));

        Finger.tap(card(home, beam.id).children.OfType<RoundButtonUIViewEx>().Single());
        var menu = (UIAlertController)navigation.PresentedViewController;
        navigation.DismissViewController(false, null);
        var delete = menu.Actions.Single(a => a.Title == "Delete");
        ((Action<UIAlertAction>)typeof(UIAlertAction).GetField("handler", hidden).GetValue(delete))(delete);
        Assert.DoesNotContain(("beam-analysis", beam.id), home.children.OfType<CardListView>().Single().Rows);

        Finger.tap(leftToolbar(home).openFileButton);
        ((UIDocumentPickerViewController)navigation.TopViewController.PresentedViewController).SimulatePick(NSUrl.FromFilename(path));
        MainLoop.run();

        Assert.Contains(("beam-analysis", beam.id), home.children.OfType<CardListView>().Single().Rows);
        Assert.Contains(user_context.daos["beam-analysis"].all(null), h => h.info.id == beam.id);
        File.Delete(path);
    }
}
