/*
 * A portable pager that sends its page list and scroll-to-page requests to the native pager, on
 * the native thread when there is one. The scrolled and UserInteracted handlers are stored locally
 * and passed to the native pager only if it already exists.
 */
using System;
using UIKit;
using Portable;
using jalrofen.view;
using jalrofen.drawing;
using CoreGraphics;
using System.Runtime.CompilerServices;
using jalrofen.fragments;

namespace jalrofen.view
{
	class PortableViewPagerView : APortableView<INativeViewPagerView>
	{
		private Action<IPortableView> scrolledHandler;
        public Action<IPortableView> scrolled { [MethodImpl(MethodImplOptions.NoInlining)] set { runInView(() => { scrolledHandler = value; if(nativeView != null) nativeView.scrolled = value; }); } }
		private Action<IPortableView> userInteractedHandler;
        public Action<IPortableView> UserInteracted { [MethodImpl(MethodImplOptions.NoInlining)] set { runInView(() => { userInteractedHandler = value; if(nativeView != null) nativeView.UserInteracted = value; }); } }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void setPages(IScrollTabPage[] pages)
		{
			runInNativeThreadIfThereIsOne(() => nativeView.setPages(pages));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void scrollToPage(IScrollTabPage page, bool animated)
		{
			runInNativeThreadIfThereIsOne(() => nativeView.scrollToPage(page, animated));
		}
		public Padding pagerPadding;
	}
}
