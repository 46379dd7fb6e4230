/*
 * Stacks a view's subviews from top to bottom at the view's full width. Each subview keeps its own
 * height, the spacing goes after each one, and the total height is returned.
 */
using UIKit;
using Foundation;
using Portable;
using jalrofen.view;
using jalrofen.drawing;
using CoreGraphics;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
    static class VerticalStackLayout
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double layoutSubviews(UIView view, double spacing)
        {
            var availableWidth = view.Bounds.Width;
            var runningY = 0.0;
            for (var i = 0; i < view.Subviews.Length; ++i)
            {
                var subview = view.Subviews[i];
                subview.Frame = new CGRect(0, runningY, availableWidth, subview.Frame.Height);
                // With heights 20 and 30 and spacing 5, the frames start at 0 and 25, and 60 is
                // returned, which includes the trailing spacing.
                runningY += subview.Frame.Height + spacing;
            }
            return runningY;
        }

        /// <summary>Stacks the subviews of a portable view's native view.</summary>
        public static double layoutSubviews(IPortableView view, double spacing) => layoutSubviews((UIView)view.native().self, spacing);
    }
}
