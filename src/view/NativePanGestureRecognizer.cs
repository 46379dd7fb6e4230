/*
 * Pan gesture recognizer whose only action writes each state change to the debug output.
 * NativeIosView.captureAllPanning attaches it and sets it to cancel that view's touches. It keeps
 * the parent view weakly, and the token from init lets destroy detach the logging action.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UIKit;

namespace jalrofen.view {
    internal class NativePanGestureRecognizer: UIPanGestureRecognizer {
        [Weak] private NativeIosView weakParent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativePanGestureRecognizer(NativeIosView strongReference) {
            weakParent = strongReference;

            init();
        }

        /// <summary>
        /// Token returned by AddTarget; RemoveTarget needs it to remove this specific action.
        /// </summary>
        private UIGestureRecognizer.Token targetToken;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void init() {
            // Runs on every state change UIKit reports and reads State from this recognizer;
            // Debug.WriteLine produces output only in builds with DEBUG defined.
            targetToken = AddTarget(
                () => {
                    switch (State) {
                        case UIGestureRecognizerState.Began:
                            Debug.WriteLine("CAP: UIGestureRecognizerState.Began");
                            break;
                        case UIGestureRecognizerState.Cancelled:
                            Debug.WriteLine("CAP: UIGestureRecognizerState.Cancelled");
                            break;
                        case UIGestureRecognizerState.Changed:
                            Debug.WriteLine("CAP: UIGestureRecognizerState.Changed");
                            break;
                        case UIGestureRecognizerState.Ended:
                            Debug.WriteLine("CAP: UIGestureRecognizerState.Ended");
                            break;
                        case UIGestureRecognizerState.Failed:
                            Debug.WriteLine("CAP: UIGestureRecognizerState.Failed");
                            break;
                        case UIGestureRecognizerState.Possible:
                            Debug.WriteLine("CAP: UIGestureRecognizerState.Possible");
                            break;
                    }
                }
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void destroy() {
            RemoveTarget(targetToken);
        }
    }
}
