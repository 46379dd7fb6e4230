/*
 * Hosts one content controller and slides that controller's first subview sideways to reveal a
 * plain menu view, then slides it back. Setting CurrentController swaps the hosted child, fits it
 * below the status bar and closes any open menu. A non-null menuController marks the menu as open,
 * and IsOpen is compared against that. DrawerType turns on or off an edge-pan gesture that opens
 * and a pan gesture that closes; both call dragForegroundView, which only logs which kind fired.
 * showMenu needs a current controller whose view has at least one subview.
 */
using System;
using System.Linq;
using UIKit;
using CoreGraphics;
using Foundation;

namespace jalrofen.view {
    class FlyoutNavigationController : UIViewController {
        private const float sidebarFlickVelocity=1000;

        public const int menuWidth = 280;
        /// <summary>
        /// Read by applyDrawerType, which init calls before any value is assigned, so the enum's
        /// default applies at first.
        /// </summary>
        private DrawerType drawerType;

        private float startX;
        private UIViewController backgroundController;
        private UIPanGestureRecognizer closeGesture;
        private UIScreenEdgePanGestureRecognizer openGesture;
        private UIViewController menuController;
        private UIViewController currentController;


        public FlyoutNavigationController()
        {
            init();
        }


        public DrawerType DrawerType { set { drawerType = value; applyDrawerType(); } }

        public UIViewController NavigationViewController { set => backgroundController = value; }

        public UIViewController CurrentViewController { get => currentController; private set => currentController = value; }

        /// <summary>
        /// First throws if the current controller's view has no subviews, so showMenu and hideMenu
        /// depend on one existing.
        /// </summary>
        private UIView CurrentControllerForegroundView => currentController.View.Subviews.First<UIView>();

        /// <summary>
        /// Acts only when the requested state differs from the current one, so repeated assignments
        /// do nothing.
        /// </summary>
        public bool IsOpen { set { if (value != (menuController != null))if (value) showMenu(); else hideMenu(); } }

        public UIViewController CurrentController {
            set {
                // Detaches the first child only, since this setter keeps at most one child at a
                // time.
                this.ChildViewControllers.FirstOrDefault()?.RemoveFromParentViewController();
                currentController?.View.RemoveFromSuperview();
                // The height leaves out the status bar, so the child's view does not extend under
                // it.
                value.View.Frame = new CGRect(0, 0, View.Frame.Width, View.Frame.Height - UIApplication.SharedApplication.StatusBarFrame.Height);
                AddChildViewController(value);
                View.AddSubview(value.View);
                // Runs after the view is added, so DidMoveToParentViewController completes the
                // containment begun by AddChildViewController.
                selectControllerAndCloseMenu(value);
            }
        }

        private void init() {
            backgroundController = new UIViewController();

            closeGesture = new UIPanGestureRecognizer();
            // The selector string must match the Export name on dragForegroundView, or the gesture
            // has no target to reach.
            closeGesture.AddTarget(this, new ObjCRuntime.Selector(nameof(dragForegroundView) + ":"));

            openGesture = new UIScreenEdgePanGestureRecognizer();
            openGesture.Edges=UIRectEdge.Left;
            openGesture.AddTarget(this, new ObjCRuntime.Selector(nameof(dragForegroundView) + ":"));

            applyDrawerType();

            View.BackgroundColor = UIColor.Red;
            View.AddGestureRecognizer(openGesture);
        }

        [Export("dragForegroundView:")]
        public void dragForegroundView(UIGestureRecognizer gesture) {
            if(gesture is UIScreenEdgePanGestureRecognizer)
                Console.WriteLine("isScreenEdgePanGestureRecognizer");
            if (gesture is UIPanGestureRecognizer)
                Console.WriteLine("isPanGestureRecognizer");
        }

        protected void selectControllerAndCloseMenu(UIViewController controller) {
            hideMenu();
            CurrentViewController = controller;
            controller.DidMoveToParentViewController(this);
        }

        public void showMenu() {
            ResignFirstResponders(currentController.View);
            var startFrame = CurrentControllerForegroundView.Frame;
            // Moves the view right to X + width − menuWidth: with X 0 and width 375 it lands at
            // 95, leaving 280 points of it on screen.
            CurrentControllerForegroundView.Frame=new CGRect(startFrame.X+startFrame.Width-menuWidth, startFrame.Y, startFrame.Width, startFrame.Height);
            // The close gesture sits on the shifted view only while the menu is open.
            CurrentControllerForegroundView.AddGestureRecognizer(closeGesture);

            menuController = new UIViewController();

            View.AddSubview(menuController.View);
        }

        public void hideMenu() {
            // A closed menu has nothing to undo.
            if (menuController == null) return;
            CurrentControllerForegroundView.RemoveGestureRecognizer(CurrentControllerForegroundView.GestureRecognizers[0]);
            var endFrame = CurrentControllerForegroundView.Frame;
            for (int i = 1; i < CurrentControllerForegroundView.GestureRecognizers.Length; i++)
                CurrentControllerForegroundView.RemoveGestureRecognizer(CurrentControllerForegroundView.GestureRecognizers[i]);
            UIView.Animate(0.150f, animation: () => {
                    // Reverses showMenu's shift: X 95 with width 375 returns to 95 − 375 + 280 =
                    // 0.
                    CurrentControllerForegroundView.Frame=new CGRect(endFrame.X-endFrame.Width+menuWidth, endFrame.Y, endFrame.Width, endFrame.Height);
                },
                completion: Action);

            // Runs after the 150 ms animation, so the menu still counts as open until the slide
            // ends.
            void Action() {
                menuController.View.RemoveFromSuperview();
                menuController = null;
            }
        }

        private void applyDrawerType() {
            if(drawerType == DrawerType.Close) {
                openGesture.Enabled = false;
                closeGesture.Enabled = false;
            } else if(drawerType == DrawerType.Draggable) {
                openGesture.Enabled = true;
                closeGesture.Enabled = true;
            } else {
                // Leaves closeGesture as it was, changing only the opening gesture for the two
                // Open types.
                openGesture.Enabled= drawerType== DrawerType.OpenWithAnimation || drawerType== DrawerType.OpenWithoutAnimation;
            }
        }

        public void ResignFirstResponders(UIView view) {
            // Recurses into subviews before the view itself, so nested fields resign first.
            for (int i = 0; i < view.Subviews.Length; i++)
                ResignFirstResponders(view.Subviews[i]);
            view.ResignFirstResponder();
        }

        private void setForegroundViewLocation(CGPoint pt) {
            
        }
    }
}
