/*
 * A portable vertical scroll view that forwards keyboard adjustment, scroll enabling, content size
 * and offset changes to its native scroll view, on the native thread when there is one. The
 * Scrolled handler and the content size are also kept locally.
 */
using System;
using Foundation;
using UIKit;
using Portable;
using jalrofen.view;
using CoreGraphics;
using jalrofen.drawing;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortableVerticalScrollView : APortableView<INativeScrollView>, PortableScrollView, IPortableView
	{
        public Boolean adjustForKeyboard { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.adjustForKeyboard = value); } }
        private Action<IPortableView> scrolledHandler;
        public Action<IPortableView> Scrolled { [MethodImpl(MethodImplOptions.NoInlining)] set { runInView(() => { scrolledHandler = value; if(nativeView != null) nativeView.Scrolled = value; }); } }
        private Vector _contentSize;
        /// <summary>
        /// The size is cached so the getter answers without a native view; the setter also forwards
        /// it.
        /// </summary>
        public Vector contentSize { get => _contentSize; [MethodImpl(MethodImplOptions.NoInlining)]  set { _contentSize = value; runInNativeThreadIfThereIsOne(() => nativeView.contentSize = value); } }
        /// <summary>
        /// Reads the live offset from the native view, and falls back to zero while no native view
        /// exists.
        /// </summary>
        public Vector contentOffset => nativeView?.contentOffset ?? Vector.zero;
        public void setContentOffset(Vector offset, bool animated) => runInNativeThreadIfThereIsOne(() => nativeView.SetContentOffset(offset, animated, true));
        public Boolean Scrollable { [MethodImpl(MethodImplOptions.NoInlining)] set { runInNativeThreadIfThereIsOne(() => nativeView.scrollEnabled = value); } }
	}
}
