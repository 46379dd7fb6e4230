/*
 * Implements the portable UI framework interface on iOS through one shared instance. The app hands
 * it its window, root navigation controller and terminate action through write-only properties,
 * and later calls read them. Portable code asks it for native views by interface type, which a
 * fixed table maps to UIKit classes, and for new screens, which pushp builds and gives to the root
 * controller. Its other members wrap UIKit services such as alerts, action sheets, share sheets,
 * file dialogs, URLs, haptics and the review prompt. Several of them queue their work on the main
 * operation queue instead of running it at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.model;
using jalrofen.model.config;
using jalrofen.vectors;
using StoreKit;
using UIKit;
using ixsavo.ios.view;
using ixtaro.ios.view;
using jalrofen.core.ios.app;

namespace jalrofen.view {
    internal class NativeIosUIFramework:
        IUIFramework
    {
        private Action appWillTerminateAction;

        /// <summary>
        /// Window set through the window property; screenSafeAreaInsets reads its insets, so it has
        /// to be set before that getter is used.
        /// </summary>
        private UIWindow mainWindow;

        /// <summary>
        /// Navigation stack set through RootController; getView walks its controllers, and pushp
        /// casts it to IosRootViewController, so it must be that type by the time screens are
        /// pushed.
        /// </summary>
        private UINavigationController rootController;

        /// <summary>
        /// One shared instance, created when the type is first used; the window and root controller
        /// are stored on it, so callers must go through Current to see them.
        /// </summary>
        public static NativeIosUIFramework Current { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new ();

        public Action appWillTerminate { [MethodImpl(MethodImplOptions.NoInlining)] set => appWillTerminateAction = value; }

        public UIWindow window { [MethodImpl(MethodImplOptions.NoInlining)] set => mainWindow = value; }

        public UINavigationController RootController {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => rootController = value;
        }

        /// <summary>The view of type T of a screen in the navigation, the topmost first; null when no screen shows one.</summary>
        public T getView<T>() where T : class =>
            rootController?.ViewControllers.Reverse().OfType<NativeIosController>().Select(c => c.portableController?.portableView).OfType<T>().FirstOrDefault();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void init() {
        }

        /// <summary>The iOS class behind each kind of native view that portable views ask for.</summary>
        private static readonly Dictionary<Type, Func<INativeView>> nativeViewClasses = new() {
            [typeof(IPlainNativeView)] = () => new NativeIosView(),
            [typeof(IPlainNativeGroupView)] = () => new NativeIosView(),
            [typeof(IStrongReferenceNativeView)] = () => new NativeIosViewStrongReference(),
            [typeof(INativeLabel)] = () => new NativeIosLabel(),
            [typeof(INativeTextBox)] = () => new NativeIosTextBox(),
            [typeof(INativeTextView)] = () => new NativeIosTextView(),
            [typeof(INativeScrollView)] = () => new NativeIosScrollView(),
            [typeof(INativeHorizontalScrollView)] = () => new NativeIosScrollView(),
            [typeof(INativeSearchBar)] = () => new NativeIosSearchBar(),
            [typeof(INativePageControl)] = () => new NativePageControl(),
            [typeof(INativeCellView)] = () => new NativeIosCellView(NativeIosCellView.COMMON_CELL_IDENTIFIER),
        };

        /// <summary>
        /// Looks up the exact requested interface type, with no base or derived types, so asking
        /// for INativeLabel gives a new NativeIosLabel and an unmapped type throws
        /// NotSupportedException. Each call builds a fresh instance, and viewFactoryArgs is not
        /// consulted. Both plain view interfaces map to NativeIosView, and both scroll view
        /// interfaces map to NativeIosScrollView.
        /// </summary>
        public T createNativeView<T>(INativeViewFactoryArguments viewFactoryArgs) where T : INativeView {
            if (!nativeViewClasses.TryGetValue(typeof(T), out var create)) {
                throw new NotSupportedException($"No native iOS view for {typeof(T).Name}");
            }
            // If a factory's object did not implement T, this cast would throw
            // InvalidCastException.
            return (T)create();
        }

        public INativeAlert createAlert() => new NativeIosAlert();

        /// <summary>
        /// Returns whatever UIApplication.OpenUrl reports for the link's url; there is no check
        /// beforehand that any app can handle it.
        /// </summary>
        public bool tryOpenApp(AppToAppLink link) => UIApplication.SharedApplication.OpenUrl(new NSUrl(link.url));

        /// <summary>
        /// The native dialog takes its arguments in a different order (view, fileType, fileName,
        /// data) from this method's parameters, and title and subtitle are not passed on; keep this
        /// in mind when changing either signature.
        /// </summary>
        public Task<bool> saveFileDialog(string title, string subtitle, byte[] data, string fileName, string fileType, INativeView view) =>
            NativeIosSaveFileDialog.nativeSaveFileDialog(view, fileType, fileName, data);

        /// <summary>The name and text of the file the user picks (no name and text when the user cancels).</summary>
        public Task<(string fileName, string raw)> openFileDialog(string title, (string description, string fileType)[] filter, INativeView view) =>
            NativeIosOpenFileDialog.nativeOpenFileDialog(view, title, filter, null);

        /// <summary>Hands the data on to the app's file writer (IosPlatform.init).</summary>
        public Task writeToFile(INativeView view, string url, byte[] data, string fileType) {
            // The writer is called synchronously with url before fileType and data last, and the
            // returned task is already complete, so callers that await this do not wait beyond the
            // call.
            IosPlatform.fileWriter(view, url, fileType, data);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds a screen controller of type T, fills in its user context, context and props, and
        /// gives it to the root controller together with the props. onPop is attached to
        /// controller.native only after the root controller's init call, so it lands on whatever
        /// native controller exists at that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pushp<T>(
            jalrofen.app.user_context userContext
            ,object context
            ,jalrofen.core.config.activity_props props
            ,Action<object> onPop
        ) where T : IPortableController
        {
            // Activator.CreateInstance<T> needs a public parameterless constructor on T and throws
            // MissingMethodException without one.
            var controller = Activator.CreateInstance<T>();
            controller.userContext = userContext;
            controller.context = context;
            controller.props = props;
            ((IosRootViewController)rootController).init(controller, props);
            controller.native.popDelegateAction = onPop;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void configureBackButton(UIViewController strongController) {
        }

        /// <summary>
        /// This does not run the action synchronously. Like runOnMainThreadAsync, it only queues
        /// the action on the main operation queue, so code after this call can run before the
        /// action does, even on the main thread.
        /// </summary>
        public void runOnMainThread(Action a) {
            runOnMainThreadAsync(a);
        }

        public void runOnMainThreadAsync(Action a) {
            NSOperationQueue.MainQueue.AddOperation(() => a());
        }

       /// <summary>
       /// The Func&lt;Task&gt; overload starts the task on the main queue, but nothing awaits it,
       /// so the task's completion and exceptions are not observed here.
       /// </summary>
       public void runOnMainThreadAsync(Func<Task> a) {
            NSOperationQueue.MainQueue.AddOperation(() => a());
        }

        /// <summary>
        /// Queues a UIKit animation lasting duration seconds on the main queue; then runs as the
        /// completion block, and mainAnimationView plays no part.
        /// </summary>
        public void animation(Action to, double duration, Action then = null, IPortableView mainAnimationView = null) {
            NSOperationQueue.MainQueue.AddOperation(() => {
                UIView.Animate(
                    duration,
                    to,
                    then
                );
            });
        }

        /// <summary>
        /// The three known page constants are replaced by fixed web addresses. Any other string is
        /// opened as given, so it must be a complete URL that NSUrl accepts.
        /// </summary>
        public void openUrl(string url) {
            switch (url) {
                case Layout.external_webpage.IMPRESSUM:
                    UIApplication.SharedApplication.OpenUrl(new NSUrl($"https://app.example/legal/imprint"));
                    break;
                case Layout.external_webpage.DATA_PROTECTION:
                    UIApplication.SharedApplication.OpenUrl(new NSUrl($"https://app.example/legal/dataprotection"));
                    break;
                case Layout.external_webpage.TERMS_OF_USE:
                    UIApplication.SharedApplication.OpenUrl(new NSUrl($"https://app.example/legal/terms"));
                    break;
                default:
                    UIApplication.SharedApplication.OpenUrl(new NSUrl($"{url}"));
                    break;
            }
        }

        public Padding screenSafeAreaInsets {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                UIEdgeInsets insets = mainWindow.SafeAreaInsets;
        
                // UIEdgeInsets keeps its fields in top, left, bottom, right order, so they are
                // read by name and passed to Padding as left, top, right, bottom.
                return new Padding(
                    (double)insets.Left,
                    (double)insets.Top,
                    (double)insets.Right,
                    (double)insets.Bottom
                );
            }
        }

        /// <summary>
        /// Builds the App Store page from the link's iOS store id and sends it through openUrl,
        /// where it matches none of the known page constants and so is opened as is.
        /// </summary>
        public void openAppInStore(AppToAppLink link) {
            openUrl($"https://itunes.apple.com/app/apple-store/id{link.iosAppStoreId}");
        }

        /// <summary>
        /// Has the NSNotification event handler shape; when it is invoked it ignores sender and
        /// args and asks the running app to tear down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onWillTerminate(object sender, NSNotificationEventArgs args) {
            Context.app().requestTearDown();
        }

        /// <summary>
        /// Only asks StoreKit to show the rating prompt, and the system decides whether it appears.
        /// The platform compatibility warning is silenced just around this call.
        /// </summary>
        public void requestReview() {
#pragma warning disable CA1416
            SKStoreReviewController.RequestReview(); // Deprecated in iOS 14.0 - StoreKit
#pragma warning restore CA1416
        }

        /// <summary>
        /// Presents a share sheet for url, with title and subtitle, plus a custom browser activity,
        /// from the topmost presented controller. When a view is given, it becomes the popover's
        /// source view; UIKit creates PopoverPresentationController only where the sheet is shown
        /// as a popover, so the source is set only then.
        /// </summary>
        public void shareAction(string title, string subtitle, string url, INativeView view) {
            if (view == null) {
                // Climbs from the key window's root controller through presented controllers to
                // the top one, because UIKit will not present from a controller that is already
                // presenting another.
                UIViewController current = UIApplication.SharedApplication.KeyWindow.RootViewController;
                while (current.PresentedViewController != null) {
                    current = current.PresentedViewController;
                }

                current.PresentViewController(new UIActivityViewController(
                        new NSObject[] { new ShareActivityItemSource(new NSUrl(url), title, subtitle) },
                        new UIActivity[] { new CustomBrowserActivity() }
                    ),
                    animated: true,
                    completionHandler: null
                );
            }
            else {
                UIViewController current = UIApplication.SharedApplication.KeyWindow.RootViewController;
                while (current.PresentedViewController != null) {
                    current = current.PresentedViewController;
                }

                var share = new UIActivityViewController(
                        new NSObject[] { new ShareActivityItemSource(new NSUrl(url), title, subtitle) },
                        new UIActivity[] { new CustomBrowserActivity() }
                    );
                // view as UIView yields null for a native view that is not a UIView, which leaves
                // the popover source unset.
                if (share.PopoverPresentationController is { } popover) popover.SourceView = view as UIView;
                current.PresentViewController(share,
                    animated: true,
                    completionHandler: null
                );
            }
        }

        /// <summary>
        /// Shows the options as an action sheet with one button per (value, label) pair, in array
        /// order; tapping a button passes that pair's value to callback. The optional Cancel button
        /// dismisses the sheet without calling callback. When UIKit returns no controller, callback
        /// gets default(T) at once.
        /// </summary>
        public void showOptions<T>(
            string maybeTitle,
            string maybeDescription,
            (T, string)[] options,
            bool showCancel,
            INativeView sourceView,
            Action<T> callback
        ) {
            var alertController = UIAlertController.Create(
                maybeTitle,
                maybeDescription,
                UIAlertControllerStyle.ActionSheet
            );
            if (null != alertController) {
                foreach (var o in options) {
                    // foreach gives each pass a fresh o, so each button's lambda reports its own
                    // option's value rather than the last one's.
                    alertController.AddAction(
                        UIAlertAction.Create(
                            o.Item2,
                            UIAlertActionStyle.Default,
                            (handler) => callback(o.Item1)
                        )
                    );
                }

                if (true == showCancel) {
                    alertController.AddAction(
                        UIAlertAction.Create(
                            "Cancel",
                            UIAlertActionStyle.Cancel,
                            (handler) => { }
                        )
                    );
                }

                // When the sheet is shown as a popover, it is anchored to the whole bounds of the
                // source view; a sourceView that is not a UIView leaves it unanchored.
                if (sourceView is UIView v && null != alertController.PopoverPresentationController) {
                    alertController.PopoverPresentationController.SourceView = v;
                    alertController.PopoverPresentationController.SourceRect = v.Bounds;
                }

                // Takes the first connected window scene and its first normal-level window; First
                // throws InvalidOperationException if there is no such scene or window.
                var viewController = UIApplication.SharedApplication.ConnectedScenes.OfType<UIWindowScene>().First()
                    .Windows.First((window) => UIWindowLevel.Normal == window.WindowLevel).RootViewController;

                while (viewController.PresentedViewController != null) {
                    viewController = viewController.PresentedViewController;
                }

                viewController.PresentViewController(alertController, true, () => { });
            }
            else {
                callback(default);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clearNativeFocus() {
        }

        /// <summary>
        /// The queued action reads sender.native() again when it runs, and EndEditing(true) makes
        /// that view or a subview give up first responder, which dismisses the keyboard.
        /// </summary>
        public void clearPortableFocus(FocusableView sender) {
            sender.native().runOnMainThreadAsync(() => {
                if (sender.native() is { self: UIView senderView }) {
                    senderView.EndEditing(true);
                }
            });
        }

        /// <summary>
        /// Each generator is created on first use, prepared once, and then reused by every later
        /// call of its style.
        /// </summary>
        private static UIImpactFeedbackGenerator rigidImpact;
        private static UIImpactFeedbackGenerator softImpact;

        /// <summary>
        /// RIGID uses the rigid generator; any other HapticFeedback value falls through to the soft
        /// generator.
        /// </summary>
        public static void haptic(HapticFeedback strength) {
            UIImpactFeedbackGenerator impact;
            switch (strength) {
                case HapticFeedback.RIGID: {
                    if (null == rigidImpact) {
                        rigidImpact = new UIImpactFeedbackGenerator(UIImpactFeedbackStyle.Rigid);
                        // Prepare gets the haptic hardware ready, so the first impact plays with
                        // less delay.
                        rigidImpact.Prepare();
                    }
                    impact = rigidImpact;
                    break;
                }
                default: {
                    if (null == softImpact) {
                        softImpact = new UIImpactFeedbackGenerator(UIImpactFeedbackStyle.Soft);
                        softImpact.Prepare();
                    }
                    impact = softImpact;
                    break;
                }
            }
            impact.ImpactOccurred();
        }
    }
}
