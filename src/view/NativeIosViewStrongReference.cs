/*
 * Native view that also keeps a strong reference to its portable view, so the portable view lives
 * as long as this native view; all other behaviour comes from NativeIosView.
 */
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using jalrofen.drawing;
using jalrofen.vectors;
using UIKit;
using jalrofen.model;

namespace jalrofen.view {
    internal class NativeIosViewStrongReference : NativeIosView, IStrongReferenceNativeView {
        private IPortableView portableViewVariable;

        public override IPortableView portableView {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                portableViewVariable = value;
                base.portableView = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeIosViewStrongReference() {
        }
    }
}
