// Part of the iOS stand-in (stubs/iOS): a row of page dots. It keeps its pages and current page, and fits the
// width of its dots.
using CoreGraphics;

namespace UIKit
{
    public class UIPageControl : UIControl
    {
        nint currentPage;

        public nint Pages { get; set; }
        public nint CurrentPage { get => currentPage; set => currentPage = value >= Pages ? Pages - 1 : value < 0 ? 0 : value; }
        public UIColor PageIndicatorTintColor { get; set; }
        public UIColor CurrentPageIndicatorTintColor { get; set; }

        /// Each dot takes 16 points across, in a bar 26 points high, as UIKit sizes them.
        public override CGSize SizeThatFits(CGSize size) => new CGSize(Pages * 16, 26);
    }
}
