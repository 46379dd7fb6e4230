using System.Linq;
using ixsavo.view.numpad;
using Xunit;

public class NumpadTests {
    [Fact]
    public void typed_digits_decimal_sign_and_back_make_the_number_and_its_editing_state() {
        var n = new NumberController();
        Assert.Same(NumpadState.opening_zero, n.currentState);
        n.onDigit(Digit.k0);
        n.onDigit(Digit.k1);
        n.onDigit(Digit.k2);
        // The leading 0 is dropped: 0, 1, 2 make 12.
        Assert.Same(NumpadState.closing_zero, n.currentState);
        n.onDecimal();
        Assert.Same(NumpadState.opening_decimal, n.currentState);
        n.onDigit(Digit.k5);
        Assert.Equal(12.5m, n.value);
        Assert.Same(NumpadState.closing_decimal, n.currentState);
        n.onNegative();
        Assert.Equal(-12.5m, n.value);
        // The sign flips with decimals already typed, and the digits are kept.
        Assert.Same(NumpadState.flipping_sign_full_post_decimal, n.currentState);
        n.onDelete();
        n.onDelete();
        // The two deletes took the 5 and the decimal point, leaving −12. Then 7 makes −127.
        n.onDigit(Digit.k7);
        Assert.Equal(-127m, n.value);
    }

    [Fact]
    public void a_digit_that_would_pass_the_maximum_is_refused_and_a_set_value_is_edited_from_its_digits() {
        // A value set directly is edited from its digits, so deletes work on "2.25".
        var n = new NumberController { value = 2.25m, maxValue = 30 };
        n.onDelete();
        Assert.Equal(2.2m, n.value);
        // These take the 2 and then the point, leaving 2. Then 4 makes 24.
        n.onDelete(); n.onDelete();
        n.onDigit(Digit.k4);
        Assert.Equal(24m, n.value);
        n.onDigit(Digit.k1);
        // 241 would pass the maximum of 30, so the digit is refused and 24 stays.
        Assert.Equal(24m, n.value);
    }
}

public class NumpadEntryTests {
    class Screen : jalrofen.view.APortableView {
        public readonly ixsavo.view.beam.controller.BeamInteractionController beam = new ixsavo.view.beam.controller.BeamInteractionController();
        public readonly ixsavo.view.design.numpad.HookableNumpadView numpad = new ixsavo.view.design.numpad.HookableNumpadView();
        public override void create() { addSubview(beam.view); addSubview(numpad); }
        /// <summary>
        /// The beam fills the top 240 points and the numpad the 420 below.
        /// </summary>
        public override void LayoutSubviews() { beam.view.frame = new jalrofen.drawing.rectangle(0, 0, 400, 240); numpad.frame = new jalrofen.drawing.rectangle(0, 240, 400, 420); }
    }
    class ScreenController : jalrofen.view.PortableController<Screen> { }

    static void tap(jalrofen.view.IPortableView key) {
        var native = (jalrofen.view.NativeIosView)key.nativeView;
        // A touch at (5, 5), inside the key.
        var at = new Foundation.NSSet(new UIKit.UITouch(native, new CoreGraphics.CGPoint(5, 5), new CoreGraphics.CGPoint(5, 5)));
        native.TouchesBegan(at, new UIKit.UIEvent());
        // A begin followed by an end makes the tap.
        native.TouchesEnded(at, new UIKit.UIEvent());
        Foundation.MainLoop.run();
    }

    [Fact]
    public void keys_typed_on_the_numpad_write_the_number_to_the_hooked_load_in_its_units_keeping_its_sign() {
        AppStart.ensureStarted();
        jalrofen.app.Platform.Current.UIFramework.pushp<ScreenController>(default, null, default);
        Foundation.MainLoop.run();
        var navigation = (UIKit.UINavigationController)UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((ScreenController)((jalrofen.view.NativeIosController)navigation.TopViewController).portableController).view;
        var kN = ixtaro.numerics.ForceUnits.KiloNewton.key;
        // The load is 5 kN downward, negative. Its sign is expected to survive the typing.
        var load = new ixsavo.model.design.loads.LoadModel { id = "P", type = ixsavo.model.design.loads.LoadType.Force, position = ixtaro.numerics.value_with_units.fromDouble(4, ixtaro.numerics.LengthUnits.Meter.key), magnitude = ixtaro.numerics.value_with_units.fromDouble(-5, kN) };
        var design = new ixsavo.model.design.BeamAnalysisFile { beamLength = ixtaro.numerics.value_with_units.fromDouble(10, ixtaro.numerics.LengthUnits.Meter.key), pointLoads = new() { load } };
        screen.beam.setModelAndSyncView(design, design.beamLength.Value, null);
        screen.numpad.style();
        screen.numpad.wireEvents();
        Foundation.MainLoop.run();
        var marker = screen.beam.view.loadControllers.Single(l => l.Model.id == "P").loadView.magnitudeMarker;

        screen.numpad.wireUpSelectionToNumpad(marker, null);
        jalrofen.view.IPortableView key(string caption) => screen.numpad.children.OfType<ixsavo.view.design.numpad.NumpadButton>().First(b => b.text == caption);
        // The decimal key's caption follows the current culture's separator.
        foreach (var caption in new[] { "\x232B", "1", "2", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "5" }) tap(key(caption));

        // 12.5 typed, and the load's negative sign kept.
        Assert.Equal(-12.5, load.magnitude.value);
        Assert.Equal(kN, load.magnitude.units);
    }
}
