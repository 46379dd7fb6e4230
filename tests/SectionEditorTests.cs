using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using beamer.model.crosssection;
using ixsavo.model.design;
using ixsavo.view.design.controller;
using ixsavo.view.design.numpad;
using ixsavo.view.design.shapeeditor;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class SectionEditorTests {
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
        controller.inputFocusController.numpad = screen.numpad;
        screen.numpad.style();
        screen.numpad.wireEvents();
        screen.card.designViewController = controller;
        screen.card.style();
        screen.card.wireEvents();
        screen.card.receiveProps(new IBeamCrossSection {
            totalHeight = inches(10), middleSectionThickness = inches(0.25), topSectionLength = inches(5), topSectionThickness = inches(0.5),
            bottomSectionLength = inches(5), bottomSectionThickness = inches(0.5),
        });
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

        var geometry = controller.beamDesign.crossSection;
        Assert.Equal(90, geometry.reference.Value.rotation);
        var section = new IBeamCrossSection { totalHeight = inches(10), middleSectionThickness = inches(0.25), topSectionLength = inches(5), topSectionThickness = inches(0.5), bottomSectionLength = inches(5), bottomSectionThickness = inches(0.5) };
        section.updateValues();
        Assert.Equal(section.properties.total.Iy, geometry.momentOfInertia.ValueInDefaultUnits, 12);
        Assert.True(section.properties.total.Iy < section.properties.total.Ix, "turned a quarter, the I-beam bends about its weak axis");

        tap(rotate, 5, 5);
        Assert.Equal(180, controller.beamDesign.crossSection.reference.Value.rotation);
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
        Assert.Equal(deeper.properties.total.Ix, controller.beamDesign.crossSection.momentOfInertia.ValueInDefaultUnits, 12);
    }

    static void NumberKeys(HookableNumpadView numpad, params string[] captions) {
        foreach (var caption in captions) tap(numpad.children.OfType<NumpadButton>().First(b => b.text == caption), 5, 5);
    }
}
