using Foundation;
using UIKit;
using ixsavo.ios.view;
using jalrofen.view;

namespace ixtaro.app
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
    [Register ("AppDelegate")]
    public class AppDelegate : IosAppDelegate {
        // The window is shown with the root navigation controller, into which the screens are pushed.
        protected override object Configure (UIWindow window)
        {
            // The framework and the window share one root controller, so screens pushed through
            // the framework appear in this window.
            var framework = NativeIosUIFramework.Current;
            framework.window = window;
            var root = new IosRootViewController ();
            framework.RootController = root;
            window.RootViewController = root;
            // The window is made key and visible before the home screen is pushed onto the root
            // controller.
            window.MakeKeyAndVisible ();
            // the home screen: the stored designs and the templates of new ones
            framework.pushp<global::ixsavo.view.home.DesignListActivity> (new global::jalrofen.app.user_context (), null, default, null);
            // The root controller is returned as the configured result.
            return root;
        }
    }
}
