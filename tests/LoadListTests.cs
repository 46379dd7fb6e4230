using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;
using UIKit;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;
using ixsavo.view.design.loadlist;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.components;
using Xunit;

public class LoadListTests {
    /// <summary>
    /// Hosts the load list alone at 320 by 900, so its cells lay out without the design screen.
    /// </summary>
    class ListScreen : APortableView {
        public readonly LoadListView loads = new LoadListView();
        public override void create() => addSubview(loads);
        public override void LayoutSubviews() => loads.frame = new rectangle(0, 0, 320, 900);
    }
    class ListController : PortableController<ListScreen> { }

    static value_with_units m(double v) => value_with_units.fromDouble(v, LengthUnits.Meter.key);
    /// <summary>
    /// Every load built here is a downward 5 kN point force.
    /// </summary>
    static LoadModel force(string id, double at) => new LoadModel { id = id, type = LoadType.Force, position = m(at), magnitude = value_with_units.fromDouble(-5, ForceUnits.KiloNewton.key) };

    /// A started app showing the load list of a 10 m beam on a support (A) with the loads given.
    static (LoadListView list, BeamAnalysisFile design) open(params LoadModel[] loads) {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<ListController>(default, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((ListController)((NativeIosController)navigation.TopViewController).portableController).view;
        var design = new BeamAnalysisFile {
            version = BeamAnalysisFile.currentVersion, beamLength = m(10), pointLoads = new HashSet<LoadModel>(loads),
            supports = new HashSet<ConstraintModel> { new ConstraintModel { id = "A", type = beamer.common.constants.BCs.PUSH_PULL_SUPPORT, position = m(0) } },
        };
        // The list reads the design through the controller; updateViewModels then builds the
        // cells.
        var controller = new BeamDesignViewController();
        controller.model.design = design;
        screen.loads.designViewController = controller;
        screen.loads.updateViewModels(null);
        MainLoop.run();
        return (screen.loads, design);
    }

    static void tap(IPortableView view) {
        var native = (NativeIosView)view.nativeView;
        var at = new NSSet(new UITouch(native, new CGPoint(5, 5), new CGPoint(5, 5)));
        native.TouchesBegan(at, new UIEvent());
        native.TouchesEnded(at, new UIEvent());
        MainLoop.run();
    }

    /// Picks the option of the sheet on screen, as a tap on it would.
    static void choose(string title) {
        // Walks to the topmost presented controller, where the sheet is.
        UIViewController top = UIApplication.SharedApplication.KeyWindow.RootViewController;
        while (top.PresentedViewController != null) top = top.PresentedViewController;
        var action = ((UIAlertController)top).Actions.Single(a => a.Title == title);
        // The handler is read before dismissal and run after it, as a tap on the option would.
        var handler = (System.Action<UIAlertAction>)typeof(UIAlertAction).GetField("handler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(action);
        top.DismissViewController(false, null);
        handler(action);
        MainLoop.run();
    }

    [Fact]
    public void a_category_picked_in_a_loads_cell_becomes_the_loads_category_in_the_design() {
        var (list, design) = open(force("P", 4));
        var cell = list.children.OfType<LoadCellView>().Single();
        var dropdown = cell.children.OfType<Dropdown<string>>().Single();
        // A new load's category shows as "dead".
        Assert.Equal("dead", dropdown.text);

        tap(dropdown);
        choose("live");

        Assert.Equal("live", design.pointLoads.Single().category);
        Assert.Equal("live", dropdown.text);
    }

    [Fact]
    public void the_loads_list_keeps_the_cells_of_loads_still_in_the_design_and_drops_the_others() {
        var (list, design) = open(force("P", 4), force("Q", 6));
        var cells = list.children.OfType<LoadCellView>().ToArray();
        Assert.Equal(2, cells.Length);

        design.pointLoads.RemoveWhere(l => l.id == "P");
        design.pointLoads.Add(force("R", 8));
        // Rebuilds from the changed design: cells of kept loads must be the same instances, and
        // removed loads' cells must go.
        list.updateViewModels(null);
        MainLoop.run();

        var after = list.children.OfType<LoadCellView>().ToArray();
        Assert.Equal(2, after.Length);
        Assert.Contains(cells[1], after);
        Assert.DoesNotContain(cells[0], after);
    }
}
