using CoreGraphics;
using Foundation;
using UIKit;
using ixsavo.ios.view;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class ButtonTests {
    class ButtonScreen : APortableView {
        public readonly LabelButtonUIViewEx button = new LabelButtonUIViewEx { caption = "Open" };
        public override void create() => addSubview(button);
        public override void LayoutSubviews() => button.frame = new rectangle(10, 10, 100, 40);
    }

    class ButtonController : PortableController<ButtonScreen> { }

    [Fact]
    public void a_button_fires_its_action_on_a_touch_that_ends_inside_it_and_not_on_one_that_ends_outside() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<ButtonController>(default, null, default);
        MainLoop.run();

        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((ButtonController)((NativeIosController)navigation.TopViewController).portableController).view;
        var clicks = 0;
        screen.button.onClick += _ => clicks++;
        var native = (NativeIosView)screen.button.nativeView;
        // This builds a one-touch set at that point in the button's own coordinates. The button is
        // 100 × 40.
        NSSet at(double x, double y) => new NSSet(new UITouch(native, new CGPoint(x, y), new CGPoint(x, y)));

        native.TouchesBegan(at(20, 20), new UIEvent());
        // The touch ends at (30, 25), which is inside the 100 × 40 bounds, so it counts as one
        // click.
        native.TouchesEnded(at(30, 25), new UIEvent());
        // The main loop runs so the click reaches the handler before the count is read.
        MainLoop.run();
        Assert.Equal(1, clicks);

        native.TouchesBegan(at(20, 20), new UIEvent());
        // The touch ends at x = 150, past the button's width of 100, so the count stays at 1.
        native.TouchesEnded(at(150, 25), new UIEvent());
        MainLoop.run();
        Assert.Equal(1, clicks);
    }
}
