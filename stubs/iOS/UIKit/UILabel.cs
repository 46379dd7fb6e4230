// Part of the iOS stand-in (stubs/iOS): a label keeps the text, colour and font it is given.
namespace UIKit
{
    public class UILabel : UIView
    {
        public string Text { get; set; }
        public UIColor TextColor { get; set; }
        public UIFont Font { get; set; }
        public bool AdjustsFontSizeToFitWidth { get; set; }
    }
}
