using System;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;
using UIKit;
using frame.model.file;
using frame.view.editor.view;
using ixsavo.ios.view;
using ixsavo.model.design;
using ixsavo.view.design;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.view;
using Xunit;

public class HomeScreenTests {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static IPortableController top => ((NativeIosController)navigation.TopViewController).portableController;

    /// The home screen as the app shows it, listing the designs stored now.
    static DesignListView openHome() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<DesignListActivity>(new user_context(), null, default);
        MainLoop.run();
        return ((DesignListActivity)top).view;
    }

    static CardListView cards(DesignListView home) => home.children.OfType<CardListView>().Single();

    static void tap(IPortableView view) {
        var native = (UIView)view.nativeView;
        var at = new NSSet(new UITouch(native, new CGPoint(5, 5), new CGPoint(5, 5)));
        native.TouchesBegan(at, new UIEvent());
        native.TouchesEnded(at, new UIEvent());
        MainLoop.run();
    }

    static string store(string type, ixsavo.model.PersistedModel design) {
        AppStart.ensureStarted();
        user_context.daos[type].store(null, design);
        return (string)design.GetType().GetProperty("id").GetValue(design);
    }

    static string storeBeam(string title) {
        var id = Guid.NewGuid().ToString("N");
        return store("beam-analysis", new BeamAnalysisFile { id = id, revision = "r1", version = BeamAnalysisFile.currentVersion, title = title, updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            beamLength = ixtaro.numerics.value_with_units.fromDouble(6, ixtaro.numerics.LengthUnits.Meter.key), pointLoads = [], distributedLoads = [], supports = [] });
    }

    /// Selects the design's card, then taps the toolbar's edit button.
    static void open(DesignListView home, string type, string id) {
        var list = cards(home);
        tap(list.Cells[Array.IndexOf(list.Rows, (type, id))]);
        tap(home.children.OfType<HomeTopRightToolbar>().Single().editButton);
    }

    [Fact]
    public void main_shows_the_home_screen_which_lists_the_stored_designs_by_title() {
        AppStart.ensureStarted();
        Assert.IsType<DesignListActivity>(((NativeIosController)navigation.ViewControllers[0]).portableController);

        var id = storeBeam("Porch beam");
        var list = cards(openHome());

        var card = (DesignCardCellView)list.Cells[Array.IndexOf(list.Rows, ("beam-analysis", id))];
        Assert.Equal("Porch beam", typeof(DesignCardCellView).GetField("title", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(card));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_beam_design_opened_from_the_home_screen_shows_on_the_design_screen() {
        var id = storeBeam("Garage header");
        var home = openHome();

        open(home, "beam-analysis", id);

        var screen = Assert.IsType<DesignViewActivity>(top);
        var design = Assert.IsType<BeamAnalysisFile>(screen.context);
        Assert.Equal((id, "Garage header", "beam-analysis"), (design.id, design.title, design.collection));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_frame_design_opened_from_the_home_screen_opens_the_frame_designer_on_it() {
        var id = Guid.NewGuid().ToString("N");
        store("frame-design", new FrameDesignFile { id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Portal", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            nodes = [], connections = [], format = new report_formatting() });
        var home = openHome();

        open(home, "frame-design", id);

        var screen = Assert.IsType<FrameDesignViewActivity>(top);
        var context = Assert.IsType<edit_frame_design_context>(screen.context);
        Assert.Equal(("frame-design", id), (context.collection, context.frameDesignId));
        user_context.daos["frame-design"].delete_by_id(id);
    }

    [Fact]
    public void a_design_deleted_from_its_card_menu_leaves_the_home_screen_and_the_store() {
        var id = storeBeam("Shed beam");
        var list = cards(openHome());
        var card = list.Cells[Array.IndexOf(list.Rows, ("beam-analysis", id))];

        tap(card.children.OfType<RoundButtonUIViewEx>().Single());
        var root = UIApplication.SharedApplication.KeyWindow.RootViewController;
        var menu = (UIAlertController)root.PresentedViewController;
        root.DismissViewController(false, null);
        var delete = menu.Actions.Single(a => a.Title == "Delete");
        ((Action<UIAlertAction>)typeof(UIAlertAction).GetField("handler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(delete))(delete);

        Assert.DoesNotContain(("beam-analysis", id), list.Rows);
        Assert.DoesNotContain(user_context.daos["beam-analysis"].all(null), h => h.info.id == id);
    }
}
