// Part of the iOS stand-in (stubs/iOS): view controllers, navigation and presentation. A controller loads its
// view on first use and is told when it appears and disappears, as on iOS.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public class UIViewController : UIResponder
    {
        UIView view;
        internal bool appeared;
        readonly List<UIViewController> children = new List<UIViewController>();

        public UIViewController() { }

        public UIView View {
            get {
                if (view == null) {
                    LoadView();
                    view ??= new UIView(UIScreen.MainScreen.Bounds);
                    ViewDidLoad();
                }
                return view;
            }
            set => view = value;
        }
        public bool IsViewLoaded => view != null;
        public string Title { get; set; }
        public bool HidesBottomBarWhenPushed { get; set; }
        public UINavigationItem NavigationItem { get; } = new UINavigationItem();
        public UINavigationController NavigationController => ParentViewController as UINavigationController ?? ParentViewController?.NavigationController;
        public UIViewController ParentViewController { get; internal set; }
        public UIViewController PresentedViewController { get; private set; }
        public UIViewController PresentingViewController { get; private set; }
        public UIPopoverPresentationController PopoverPresentationController { get; } = new UIPopoverPresentationController();
        public UIViewController[] ChildViewControllers => children.ToArray();

        public virtual void LoadView() { view = new UIView(UIScreen.MainScreen.Bounds); }
        public virtual void ViewDidLoad() { }
        public virtual void ViewWillAppear(bool animated) { }
        public virtual void ViewDidAppear(bool animated) { }
        public virtual void ViewWillDisappear(bool animated) { }
        public virtual void ViewDidDisappear(bool animated) { }
        public virtual void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration) { }
        public virtual void DidRotate(UIInterfaceOrientation fromInterfaceOrientation) { }
        public virtual void TraitCollectionDidChange(UITraitCollection previousTraitCollection) { }

        public void AddChildViewController(UIViewController child) { children.Add(child); child.ParentViewController = this; }
        public void RemoveFromParentViewController() { ParentViewController?.children.Remove(this); ParentViewController = null; }
        public virtual void DidMoveToParentViewController(UIViewController parent) { }

        public void PresentViewController(UIViewController controller, bool animated, Action completionHandler)
        {
            PresentedViewController = controller;
            controller.PresentingViewController = this;
            controller.appear();
            completionHandler?.Invoke();
        }

        public void DismissViewController(bool animated, Action completionHandler)
        {
            var presented = PresentedViewController ?? this;
            presented.disappear();
            if (presented.PresentingViewController is { } presenting) presenting.PresentedViewController = null;
            presented.PresentingViewController = null;
            completionHandler?.Invoke();
        }

        internal virtual void appear()
        {
            if (appeared) return;
            var v = View;
            ViewWillAppear(false);
            appeared = true;
            v.SetNeedsLayout();
            ViewDidAppear(false);
        }

        internal virtual void disappear()
        {
            if (!appeared) return;
            ViewWillDisappear(false);
            appeared = false;
            ViewDidDisappear(false);
        }
    }

    public class UINavigationController : UIViewController
    {
        readonly List<UIViewController> stack = new List<UIViewController>();

        public UINavigationController() { }
        public UINavigationController(UIViewController rootViewController) { PushViewController(rootViewController, false); }

        public UIViewController[] ViewControllers => stack.ToArray();
        public UIViewController TopViewController => stack.LastOrDefault();
        public UIViewController VisibleViewController => TopViewController?.PresentedViewController ?? TopViewController;
        public UIGestureRecognizer InteractivePopGestureRecognizer { get; } = new UIGestureRecognizer();

        public virtual void PushViewController(UIViewController viewController, bool animated)
        {
            var previous = TopViewController;
            stack.Add(viewController);
            viewController.ParentViewController = this;
            if (!appeared) return;
            previous?.disappear();
            show(viewController);
        }

        public virtual UIViewController PopViewController(bool animated)
        {
            if (stack.Count < 2) return null;
            var top = stack[^1];
            stack.RemoveAt(stack.Count - 1);
            top.disappear();
            top.View.RemoveFromSuperview();
            top.ParentViewController = null;
            if (appeared) show(TopViewController);
            return top;
        }

        void show(UIViewController controller)
        {
            controller.View.Frame = View.Bounds;
            View.AddSubview(controller.View);
            controller.appear();
        }

        internal override void appear()
        {
            if (appeared) return;
            base.appear();
            if (TopViewController is { } top) show(top);
        }

        internal override void disappear()
        {
            TopViewController?.disappear();
            base.disappear();
        }
    }

    public class UINavigationItem : NSObject
    {
        public UIBarButtonItem LeftBarButtonItem { get; set; }
        public UIBarButtonItem RightBarButtonItem { get; set; }
        public string Title { get; set; }
    }

    public class UIBarButtonItem : NSObject
    {
        public UIBarButtonItem(UIBarButtonSystemItem systemItem, EventHandler handler) { SystemItem = systemItem; Clicked += handler; }
        public UIBarButtonSystemItem SystemItem { get; }
        public event EventHandler Clicked;
    }

    public enum UIBarButtonSystemItem { Done, Cancel, Edit, Save, Action }

    public class UIPopoverPresentationController : NSObject
    {
        public UIView SourceView { get; set; }
        public CGRect SourceRect { get; set; }
    }
}
