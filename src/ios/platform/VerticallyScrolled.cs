/*
 * A vertical scroll view built around one portable view of type T. setView sizes the content from
 * that view's preferred size at the current bounds, and layout stacks the native subviews with no
 * spacing.
 */
using Foundation;
using UIKit;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
    class VerticallyScrolled<T> : PortableVerticalScrollView where T : IPortableView
    {
        public T view { get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setView(T view)
        {
            // The content size is computed only here, from the bounds at the time of the call;
            // LayoutSubviews does not recompute it.
            contentSize = view.preferredSize(bounds.width, bounds.height, null);
            this.view = view;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            VerticalStackLayout.layoutSubviews(this, 0);
        }
    }
}
