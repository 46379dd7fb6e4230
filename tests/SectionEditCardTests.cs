using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using beamer.model.crosssection;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.view.design.shapeeditor;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class SectionEditCardTests {
    class Screen : APortableView {
        public readonly CrossSectionEditCard card = new CrossSectionEditCard { designViewController = new BeamDesignViewController() };
        public override void create() => addSubview(card);
        public override void LayoutSubviews() => card.frame = new rectangle(0, 0, 400, 400);
    }

    class ScreenController : PortableController<Screen> { }

    static value_with_units mm(double x) => value_with_units.fromDouble(x / 1000, LengthUnits.Meter.key);

    /// A 200 × 300 mm tube with 10 mm walls, handed to the card by the view that shows it.
    [Fact]
    public void the_section_card_labels_the_dimensions_of_the_section_a_view_shows_and_a_tap_on_a_label_starts_its_numpad_entry() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<ScreenController>(default, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((ScreenController)((NativeIosController)navigation.TopViewController).portableController).view;
        var tube = new RectangularPipeCrossSection { totalWidth = mm(200), totalHeight = mm(300), horizontalWallThickness = mm(10), verticalWallThickness = mm(10) };

        screen.card.receiveProps(new ReadOnlyCrossSectionView { Diagram = tube });
        MainLoop.run();
        var (g, painted) = RecordingGraphics.create();
        screen.card.draw(g);
        var labels = painted.calls.Where(c => c.method == "drawString").Select(c => (string)c.args[0]).ToList();
        Assert.Contains("d = 0.3 m", labels);
        Assert.Contains("b = 0.2 m", labels);
        Assert.Contains("t = 0.01 m", labels);

        // the wall thickness label runs right from just left of the centre, along the shape's bottom edge
        var native = (NativeIosView)screen.card.nativeView;
        NSSet at(double x, double y) => new NSSet(new UITouch(native, new CGPoint(x, y), new CGPoint(x, y)));
        native.TouchesBegan(at(260, 382), new UIEvent());
        native.TouchesEnded(at(260, 382), new UIEvent());
        MainLoop.run();
        Assert.True(screen.card.va().firstOrDefault<BeamDesignViewController>().inputFocusController.isNumpadMode);
    }
}
