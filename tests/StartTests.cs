using System.Linq;
using Foundation;
using UIKit;
using ixsavo.ios.view;
using jalrofen.app;
using jalrofen.core.ios.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class StartTests {
    [Fact]
    public void main_makes_the_ios_platform_current_and_shows_the_root_navigation() {
        AppStart.ensureStarted();

        Assert.IsType<IosPlatform>(Platform.Current);
        Assert.Same(NativeIosUIFramework.Current, Platform.Current.UIFramework);
        Assert.IsType<IosUIDevice>(Platform.Current.Device);
        var window = UIApplication.SharedApplication.KeyWindow;
        Assert.IsType<IosRootViewController>(window.RootViewController);
    }

    /// <summary>
    /// Each lifecycle call is counted, so the test can check that building runs once and layout at
    /// least once.
    /// </summary>
    class RecordingView : APortableView {
        public int created, styled, wired, laidOut;
        public IGraphics paintedWith;
        public override void create() => created++;
        public override void style() => styled++;
        public override void wireEvents() => wired++;
        public override void LayoutSubviews() => laidOut++;
        public override void paint(IGraphics g) => paintedWith = g;
    }

    class RecordingController : PortableController<RecordingView> { }

    [Fact]
    public void a_pushed_controller_is_built_shown_laid_out_and_painted_in_the_navigation_stack() {
        AppStart.ensureStarted();

        // The context passed here must reach the controller unchanged.
        Platform.Current.UIFramework.pushp<RecordingController>(default, "context", default);
        // Pushing, building, layout and painting happen on the main loop, so it is run before
        // anything is checked.
        MainLoop.run();

        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var host = Assert.IsType<NativeIosController>(navigation.TopViewController);
        var controller = Assert.IsType<RecordingController>(host.portableController);
        Assert.Equal("context", controller.context);
        var view = controller.view;
        // Create, style and wireEvents run exactly once each. Layout may run more than once, hence
        // > 0 below.
        Assert.Equal((1, 1, 1), (view.created, view.styled, view.wired));
        Assert.True(view.laidOut > 0);
        // The pushed view spans the full screen width.
        Assert.Equal(UIScreen.MainScreen.Bounds.Width, (nfloat)view.frame.width);
        var native = (UIView)view.nativeView;
        Assert.Contains(native, host.View.Subviews);
        // Painting receives the native graphics and not a recording one.
        Assert.IsType<NativeIosGraphics>(view.paintedWith);
    }
}
