// Part of the iOS stand-in (stubs/iOS): a scroll view keeps its content size, offset and insets; setting the
// offset (as the user's drag or the app does) raises Scrolled.
using System;
using CoreGraphics;

namespace UIKit
{
    public class UIScrollView : UIView
    {
        CGPoint contentOffset;

        public CGSize ContentSize { get; set; }
        public UIEdgeInsets ContentInset { get; set; }
        public UIEdgeInsets ScrollIndicatorInsets { get; set; }
        public bool PagingEnabled { get; set; }
        public bool ScrollEnabled { get; set; } = true;
        public bool ShowsHorizontalScrollIndicator { get; set; } = true;
        public bool ShowsVerticalScrollIndicator { get; set; } = true;
        public bool ScrollsToTop { get; set; } = true;

        public event EventHandler Scrolled;

        public CGPoint ContentOffset {
            get => contentOffset;
            set {
                contentOffset = value;
                Scrolled?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override CGPoint ContentOrigin => contentOffset;

        /// <summary>
        /// animated is ignored: the offset is set at once, unlike UIKit.
        /// </summary>
        public void SetContentOffset(CGPoint contentOffset, bool animated) => ContentOffset = contentOffset;
    }
}
