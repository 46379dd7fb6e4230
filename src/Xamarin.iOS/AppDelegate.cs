using Foundation;
using jalrofen.view;

namespace ixtaro.app
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
    [Register ("AppDelegate")]
    public class AppDelegate : IosAppDelegate {}
}
