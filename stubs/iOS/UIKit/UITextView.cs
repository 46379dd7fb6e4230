// Part of the iOS stand-in (stubs/iOS): a multi-line text view. It keeps what it is given; typing (InsertText,
// as the keyboard does) changes its text and raises Changed. Becoming first responder starts editing.
using System;

namespace UIKit
{
    public class UITextView : UIScrollView
    {
        bool editing;

        public string Text { get; set; } = "";
        public UIColor TextColor { get; set; }
        public UIFont Font { get; set; }
        public bool Editable { get; set; } = true;

        public event EventHandler Started, Changed, SelectionChanged, Ended;

        /// <summary>
        /// Always appends at the end, unlike UIKit, which inserts at the caret or replaces the
        /// selection.
        /// </summary>
        public void InsertText(string text)
        {
            Text += text;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public bool BecomeFirstResponder()
        {
            if (editing || !Editable) return editing;
            editing = true;
            Started?.Invoke(this, EventArgs.Empty);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            UIKeyboard.show();
            return true;
        }

        public override bool ResignFirstResponder()
        {
            if (!editing) return true;
            editing = false;
            UIKeyboard.hide();
            Ended?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
