// Part of the iOS stand-in (stubs/iOS): a one-line text field. It keeps what it is given; typing (InsertText, as
// the keyboard does) changes its text and sends EditingChanged. Becoming first responder shows the keyboard.
using System;
using Foundation;

namespace UIKit
{
    public class UITextField : UIControl
    {
        bool editing;

        public string Text { get; set; } = "";
        public UIColor TextColor { get; set; }
        public UIFont Font { get; set; }
        public NSAttributedString AttributedPlaceholder { get; set; }
        public UITextAlignment TextAlignment { get; set; } = UITextAlignment.Natural;
        public bool AdjustsFontSizeToFitWidth { get; set; }

        public event EventHandler EditingChanged {
            add => AddTarget(value, UIControlEvent.EditingChanged);
            remove => RemoveTarget(value, UIControlEvent.EditingChanged);
        }

        public event EventHandler EditingDidEnd {
            add => AddTarget(value, UIControlEvent.EditingDidEnd);
            remove => RemoveTarget(value, UIControlEvent.EditingDidEnd);
        }

        /// <summary>
        /// Always appends at the end, unlike UIKit, which inserts at the caret or replaces the
        /// selection.
        /// </summary>
        public void InsertText(string text)
        {
            Text += text;
            SendActionForControlEvents(UIControlEvent.EditingChanged);
        }

        public bool BecomeFirstResponder()
        {
            if (editing) return true;
            editing = true;
            SendActionForControlEvents(UIControlEvent.EditingDidBegin);
            UIKeyboard.show();
            return true;
        }

        public override bool ResignFirstResponder()
        {
            if (!editing) return true;
            editing = false;
            UIKeyboard.hide();
            SendActionForControlEvents(UIControlEvent.EditingDidEnd);
            return true;
        }
    }
}
