// Part of the iOS stand-in (stubs/iOS): the application, its delegate, windows, scenes and screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public class UIApplication : UIResponder
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();
        internal readonly List<UIWindow> windows = new List<UIWindow>();

        public UIApplicationDelegate Delegate { get; set; }
        public UIWindow KeyWindow { get; internal set; }
        public UIWindow[] Windows => windows.ToArray();
        public ISet<UIScene> ConnectedScenes => new HashSet<UIScene> { UIWindowScene.main };
        /// <summary>
        /// The status bar is always 20 points high here, while on iOS its height depends on the
        /// device.
        /// </summary>
        public CGRect StatusBarFrame => new CGRect(0, 0, UIScreen.MainScreen.Bounds.Width, 20);
        public UIStatusBarStyle StatusBarStyle { get; private set; }
        public void SetStatusBarStyle(UIStatusBarStyle style, bool animated) => StatusBarStyle = style;

        /// Asks the system to open the URL; with no system here, the URL is only noted.
        public bool OpenUrl(NSUrl url)
        {
            OpenedUrls.Add(url);
            // Reports success for every URL, while iOS returns false when no app can open it.
            return true;
        }
        public List<NSUrl> OpenedUrls { get; } = new List<NSUrl>();
        /// The alert views shown (UIAlertView.Show), the latest last.
        public List<UIAlertView> AlertViews { get; } = new List<UIAlertView>();

        /// Creates the delegate registered under delegateClassName, gives it a new window (as iOS does for an
        /// app without a storyboard), then runs the main loop until no work is left.
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>()?.Name == delegateClassName)
                ?? throw new InvalidOperationException($"No class is registered as {delegateClassName}");
            var appDelegate = (UIApplicationDelegate)Activator.CreateInstance(type, true);
            SharedApplication.Delegate = appDelegate;
            appDelegate.Window = new UIWindow(UIScreen.MainScreen.Bounds);
            // No launch method such as FinishedLaunching is called on the delegate, while UIKit
            // calls it at startup, and UIKit's Main never returns.
            MainLoop.run();
        }
    }

    public class UIApplicationDelegate : NSObject
    {
        public virtual UIWindow Window { get; set; }
    }

    public class UIScene : NSObject { }

    public class UIWindowScene : UIScene
    {
        internal static readonly UIWindowScene main = new UIWindowScene();
        public UIWindow[] Windows => UIApplication.SharedApplication.Windows;
    }

    public class UIWindow : UIView
    {
        UIViewController root;

        public UIWindow(CGRect frame) : base(frame) { UIApplication.SharedApplication.windows.Add(this); }

        public UIViewController RootViewController {
            get => root;
            set {
                root?.disappear();
                root?.View.RemoveFromSuperview();
                root = value;
                if (root == null) return;
                root.View.Frame = Bounds;
                AddSubview(root.View);
                if (IsKeyWindow) root.appear();
            }
        }
        public nfloat WindowLevel { get; set; } = UIWindowLevel.Normal;
        public UIEdgeInsets SafeAreaInsets { get; set; }
        public bool IsKeyWindow => UIApplication.SharedApplication.KeyWindow == this;

        public void MakeKeyAndVisible()
        {
            UIApplication.SharedApplication.KeyWindow = this;
            Hidden = false;
            root?.appear();
        }
    }

    public static class UIWindowLevel
    {
        public static readonly nfloat Normal = 0;
        public static readonly nfloat Alert = 2000;
    }

    public class UIScreen : NSObject
    {
        public static UIScreen MainScreen { get; } = new UIScreen();
        /// <summary>
        /// Fixed, settable defaults for the screen size and scale, while UIKit reports the device's
        /// screen and lets neither be set.
        /// </summary>
        public CGRect Bounds { get; set; } = new CGRect(0, 0, 1024, 1366);
        public nfloat Scale { get; set; } = 2;
        public UITraitCollection TraitCollection { get; } = new UITraitCollection();
    }

    public struct UIEdgeInsets
    {
        public nfloat Top, Left, Bottom, Right;
        public UIEdgeInsets(nfloat top, nfloat left, nfloat bottom, nfloat right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public static readonly UIEdgeInsets Zero;
    }
}
