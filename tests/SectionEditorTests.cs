using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using Xunit;
using beamer.common.constants;
using beamer.model.crosssection.binding;
using beamer.model.crosssection;
using ixsavo.model.design;
using ixsavo.view.design.controller;
using ixsavo.view.design.numpad;
using ixsavo.view.design.shapeeditor;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
public class SectionEditorTests {
    static value_with_units mm(double x) => value_with_units.fromDouble(x / 1000, LengthUnits.Meter.key);

    /// A 200 × 300 mm rectangular tube with 10 mm walls: the editor's width label is its total width, its depth the total height.
    [Fact]
    public void a_dimension_label_reads_the_sections_width_and_writes_the_width_typed_through_the_sections_binding() {
        var tube = new RectangularPipeCrossSection { totalWidth = mm(200), totalHeight = mm(300), horizontalWallThickness = mm(10), verticalWallThickness = mm(10) };
        var width = new CrossSectionLabelController { modelBinding = (tube, Binding.Width) };
        Assert.Equal(0.2, width.readFromModel()._value);

        width.writeToModel(250, 250, LengthUnits.Millimeter.key);

        Assert.Equal(0.25, tube.width, 6);
        Assert.Equal(0.3, tube.depth, 6);
        Assert.Equal(0.01, tube.wallThickness, 6);
        Assert.Equal("b = 250 mm", width.text);
    }

    [Fact]
    public void a_label_of_a_dimension_the_section_lacks_reads_nothing_and_a_nothing_typed_is_not_written() {
        var bar = new RoundSolidCrossSection { diameter = mm(50) };
        Assert.Equal(0, bar.wallThickness);
        Assert.Equal(0.05, bar.depth, 6);

        var depth = new CrossSectionLabelController { modelBinding = (bar, Binding.Depth) };
        depth.writeToModel(null, 0, LengthUnits.Millimeter.key);
        Assert.Equal(0.05, bar.depth, 6);
    }
}

public class SectionEditorScreenTests {
    class EditorScreen : APortableView {
        public readonly CrossSectionEditCard card = new CrossSectionEditCard();
        public readonly HookableNumpadView numpad = new HookableNumpadView();
        public override void create() { addSubview(card); addSubview(numpad); }
        public override void LayoutSubviews() { card.frame = new rectangle(0, 0, 400, 300); numpad.frame = new rectangle(0, 300, 400, 420); }
    }
    class EditorController : PortableController<EditorScreen> { }

    static value_with_units inches(double v) => value_with_units.fromDouble(v, LengthUnits.Inch.key);

    /// A started app showing the section editor on a 10 x 5 in I-beam of a design.
    static (EditorScreen screen, BeamDesignViewController controller) open() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<EditorController>(default, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((EditorController)((NativeIosController)navigation.TopViewController).portableController).view;
        var controller = new BeamDesignViewController();
        controller.model.design = new BeamAnalysisFile { version = BeamAnalysisFile.currentVersion, beamLength = value_with_units.fromDouble(10, LengthUnits.Meter.key) };
        controller.userUnits = jalrofen.config.LightweightUserUnitsFacade.createDefaults();
        controller.inputFocusController.numpad = screen.numpad;
        screen.numpad.style();
        screen.numpad.wireEvents();
        screen.card.designViewController = controller;
        screen.card.style();
        screen.card.wireEvents();
        screen.card.receiveProps(new ixsavo.view.components.ReadOnlyCrossSectionView { Diagram = new IBeamCrossSection {
            totalHeight = inches(10), middleSectionThickness = inches(0.25), topSectionLength = inches(5), topSectionThickness = inches(0.5),
            bottomSectionLength = inches(5), bottomSectionThickness = inches(0.5),
        } });
        MainLoop.run();
        return (screen, controller);
    }

    static void tap(IPortableView view, double x, double y) {
        var native = (NativeIosView)view.nativeView;
        var at = new NSSet(new UITouch(native, new CGPoint(x, y), new CGPoint(x, y)));
        native.TouchesBegan(at, new UIEvent());
        native.TouchesEnded(at, new UIEvent());
        MainLoop.run();
    }

    [Fact]
    public void the_rotate_button_turns_the_section_a_quarter_and_writes_that_orientation_with_the_turned_section_to_the_design() {
        var (screen, controller) = open();
        var rotate = screen.card.children.OfType<RoundButtonUIViewEx>().Single();

        tap(rotate, 5, 5);

        var geometry = ((BeamAnalysisFile)controller.model.design).crossSection;
        Assert.Equal(90, geometry.reference.Value.rotation);
        var section = new IBeamCrossSection { totalHeight = inches(10), middleSectionThickness = inches(0.25), topSectionLength = inches(5), topSectionThickness = inches(0.5), bottomSectionLength = inches(5), bottomSectionThickness = inches(0.5) };
        section.updateValues();
        Assert.Equal(section.properties.total.Iy, geometry.momentOfInertia.ValueInDefaultUnits, 12);
        Assert.True(section.properties.total.Iy < section.properties.total.Ix, "turned a quarter, the I-beam bends about its weak axis");

        tap(rotate, 5, 5);
        Assert.Equal(180, ((BeamAnalysisFile)controller.model.design).crossSection.reference.Value.rotation);
    }

    [Fact]
    public void a_depth_typed_on_the_numpad_for_its_label_gives_the_design_the_deeper_sections_geometry() {
        var (screen, controller) = open();
        var depth = screen.card.GetType().GetField("labels", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(screen.card) is System.Collections.Generic.Dictionary<string, CrossSectionLabelController> labels ? labels["depth"] : null;
        var box = depth.bounds;
        tap(screen.card, box.x + 5, box.y + 5);
        Assert.True(depth.isHooked);

        NumberKeys(screen.numpad, "\x232B", "\x232B", "2", "0");

        var deeper = new IBeamCrossSection { totalHeight = inches(20), middleSectionThickness = inches(0.25), topSectionLength = inches(5), topSectionThickness = inches(0.5), bottomSectionLength = inches(5), bottomSectionThickness = inches(0.5) };
        deeper.updateValues();
        Assert.Equal(deeper.properties.total.Ix, ((BeamAnalysisFile)controller.model.design).crossSection.momentOfInertia.ValueInDefaultUnits, 12);
    }

    static void NumberKeys(HookableNumpadView numpad, params string[] captions) {
        foreach (var caption in captions) tap(numpad.children.OfType<NumpadButton>().First(b => b.text == caption), 5, 5);
    }
}
