/*
 * Native iOS view controller paired one-to-one with an IPortableController. The constructor links
 * them both ways, and lifecycle callbacks such as appear, disappear, rotation, trait change, shake
 * and key presses are forwarded to the portable side. LoadView asks the portable controller to
 * build at screen width, sizes the view to the screen and adds an empty holder view that is routed
 * back through addSubviews. When the portable controller releases resources on disappear,
 * ViewWillAppear rebuilds it and moves the holder's other views under the new root view.
 */
using System;
using System.Linq;
using UIKit;
using CoreGraphics;
using System.Reflection.Emit;

namespace jalrofen.view {
    sealed class NativeIosController : UIViewController, INativeController {
        /// <summary>
        /// Generated once per instance by Utils.newId.
        /// </summary>
        readonly string _id;
        public string id => _id;
        /// <summary>
        /// Static setter, but every constructor call resets the backing field to Default, so a
        /// value set before creating a controller is overwritten.
        /// </summary>
        public static UIStatusBarStyle defaultStatusBarStyle { set => _defaultStatusBarStyle = value; }
        static UIStatusBarStyle _defaultStatusBarStyle;

        UIView tempViewHolder;
        IPortableController _portableController;
        Action<object> _popDelegateAction;
        /// <summary>
        /// Copied from portableController.isRemoved in LoadView; ViewDidDisappear calls base only
        /// when it is true.
        /// </summary>
        bool releaseResourcesWhenViewDisappears;


        public IPortableController portableController { get => _portableController; set => this._portableController = value; }
        public IPortableView portableView { set { } }
        public Action<object> popDelegateAction { set => this._popDelegateAction = value; }

        public override bool CanBecomeFirstResponder => false;




        public NativeIosController() : base() {
            _id = Utils.newId();
            _defaultStatusBarStyle = UIStatusBarStyle.Default;
            // When the controller already sits in a navigation controller, the interactive
            // swipe-back gesture is switched off.
            if (NavigationController != null)
                NavigationController.InteractivePopGestureRecognizer.Enabled = false;
        }

        public NativeIosController(IPortableController portableController) : this() {
            // LoadView relies on this back link when it calls
            // _portableController.native.addSubviews. The parameterless constructor leaves
            // _portableController null, and LoadView and the appear and rotate callbacks
            // dereference it, so it must be set before the view loads.
            _portableController = portableController;
            portableController.native = this;
        }

        /// <summary>Adds the screen's views; the holder, handed in again once LoadView has added it, goes behind them (it holds nothing and would take their touches).</summary>
        public void addSubviews(INativeView[] views) {
            foreach (var view in views)
                if (view.self == tempViewHolder) View.SendSubviewToBack(tempViewHolder);
                else View.AddSubview((UIView)view.self);
        }

        public override void LoadView() {
            base.LoadView();
            tempViewHolder = new UIView();

            var screenRect = UIScreen.MainScreen.Bounds;
            Console.WriteLine("UiController.LoadView() - " + screenRect.Width + ", " + screenRect.Height);
            // Build gets the screen width before the view's frame is set.
            _portableController.Build(screenRect.Width, true);
            screenRect.Size = new CGSize(screenRect.Width, screenRect.Height);
            View.Frame = screenRect;
            View.ClipsToBounds = true;

            // The holder covers the whole frame. It is added directly, then passed through the
            // native's addSubviews, which only sends it to the back.
            tempViewHolder.Frame = View.Frame;
            View.AddSubview(tempViewHolder);
            _portableController.native.addSubviews(new INativeView[] { tempViewHolder.asNative() });

            // Marks the portable controller valid and records whether it was already removed.
            _portableController.isValid = true;
            releaseResourcesWhenViewDisappears = _portableController.isRemoved;
        }

        public void goBack(object result = null) {
            // Acts only when a screen graph exists. The portable controller handles the back press
            // first, then the navigation stack pops with animation, then the pop delegate receives
            // the result, which is null by default.
            if (_portableController != null && _portableController.screenGraph != null) {
                _portableController.onHardwareBackButton();
                NavigationController?.PopViewController(true);
                _popDelegateAction?.Invoke(result);
            }
            else
                Console.WriteLine("UiController.goBack() - portableController.screenGraph == null");
        }

        public override void ViewDidAppear(bool animated) {
            base.ViewDidAppear(animated);
            _portableController.onAppear();
        }

        public override void ViewWillDisappear(bool animated) {
            // The portable side is notified before UIKit's base handling.
            _portableController.onDisappear();
            base.ViewWillDisappear(animated);
        }

        public override void MotionEnded(UIEventSubtype motion, UIEvent evt) {
            // Only shake motions are forwarded, and base is not called.
            if (motion == UIEventSubtype.MotionShake)
                _portableController.onShake();
        }

        public override void ViewWillAppear(bool animated) {
            // lightSystemFeatures selects light status bar content; without a portable controller,
            // dark content is used. The change is not animated.
            var statusBarStyle = _portableController != null && _portableController.appearanceProperties.lightSystemFeatures ? UIStatusBarStyle.LightContent : UIStatusBarStyle.DarkContent;
            UIApplication.SharedApplication.SetStatusBarStyle(statusBarStyle, false);

            // Rebuilds only when the portable controller releases resources on disappear and has
            // not been removed.
            if (_portableController != null && _portableController.releaseResourcesWhenViewDisappears && !_portableController.isRemoved) {
                _portableController.Build(View.Frame.Width, true);
                var nativeView = _portableController.native as NativeIosController;
                // The rebuilt root native view goes into the holder of the controller linked as
                // native. Every other child of this holder is then moved under that root, so views
                // added earlier end up inside the new root.
                nativeView.tempViewHolder.AddSubview(_portableController.portableView.native() as UIView);
                var subviews = tempViewHolder.Subviews.Where(v => v != _portableController.portableView.native() as UIView).ToArray();
                for (var i = 0; i < subviews.Length; i++)
                    (_portableController.portableView.native() as UIView).AddSubview(subviews[i]);
                _portableController.isValid = true;
            }

            base.ViewWillAppear(animated);
        }

        public override void ViewDidDisappear(bool animated) {
            // Base runs only when the portable controller was already removed at LoadView time.
            if (releaseResourcesWhenViewDisappears)
                base.ViewDidDisappear(animated);
        }

        public override void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration) {
            base.WillRotate(toInterfaceOrientation, duration);
        }

        public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation) {
            base.DidRotate(fromInterfaceOrientation);
            // After a rotation, the portable controller is rebuilt for the new view width.
            _portableController.Build(View.Frame.Width, true);
        }

        public override void TraitCollectionDidChange(UITraitCollection previousTraitCollection) {
            Console.WriteLine( "! " + (_portableController == null));
            // Forwarded before base, and tolerates a missing portable controller.
            _portableController?.themeDidChange();
            base.TraitCollectionDidChange(previousTraitCollection);
        }

        public override void PressesBegan(Foundation.NSSet<UIPress> presses, UIPressesEvent evt) {
            // Escape, space, backspace and the digit keys 0–9 map to SpecialKey values. Other keys
            // become null and are filtered out, so pressing Escape and A together yields [ESC].
            SpecialKey[] keys = presses.Select(press => press.Key)
                .Select<UIKey, SpecialKey?>(key => {
                    switch (key.KeyCode) {
                        case UIKeyboardHidUsage.KeyboardEscape: return SpecialKey.ESC;
                        case UIKeyboardHidUsage.KeyboardSpacebar: return SpecialKey.Space;
                        case UIKeyboardHidUsage.KeyboardDeleteOrBackspace: return SpecialKey.Backspace;
                        case UIKeyboardHidUsage.Keyboard0: return SpecialKey.Zero;
                        case UIKeyboardHidUsage.Keyboard1: return SpecialKey.One;
                        case UIKeyboardHidUsage.Keyboard2: return SpecialKey.Two;
                        case UIKeyboardHidUsage.Keyboard3: return SpecialKey.Three;
                        case UIKeyboardHidUsage.Keyboard4: return SpecialKey.Four;
                        case UIKeyboardHidUsage.Keyboard5: return SpecialKey.Five;
                        case UIKeyboardHidUsage.Keyboard6: return SpecialKey.Six;
                        case UIKeyboardHidUsage.Keyboard7: return SpecialKey.Seven;
                        case UIKeyboardHidUsage.Keyboard8: return SpecialKey.Eight;
                        case UIKeyboardHidUsage.Keyboard9: return SpecialKey.Nine;
                        default: return null;
                    }
                })
                .Where(key=>key.HasValue).Select(key=>key.Value)
                .ToArray();
            // onSpecial is called once with all mapped keys, only when there is at least one; base
            // runs either way.
            if (keys.Length > 0)
                _portableController.onSpecial(keys);
            base.PressesBegan(presses, evt);
        }
    }
}
