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
        public Vector contentSize {[MethodImpl(MethodImplOptions.NoInlining)]  set { runInNativeThreadIfThereIsOne(() => nativeView.contentSize = value); } }
	}
}
