// Part of the iOS stand-in (stubs/iOS): a string with the font and colour it is shown in.
using UIKit;

namespace Foundation
{
    public class NSAttributedString : NSObject
    {
        public NSAttributedString(string str, UIFont font = null, UIColor foregroundColor = null)
        {
            Value = str;
            Font = font;
            ForegroundColor = foregroundColor;
        }

        public string Value { get; }
        public UIFont Font { get; }
        public UIColor ForegroundColor { get; }
    }
}
