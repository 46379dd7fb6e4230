using System;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.inputaccessory
{
    /// <summary>A text field shown over a view, at a point of it, with the keyboard up: each change of its text is handed on. A
    /// touch beside the field, or the end of its editing, takes it away.</summary>
    class TextInputModalController : APortableView
    {
        readonly PortableTextBox textField = new PortableTextBox { hidden = true };
        point fieldOrigin;

        public Action<string> onTextfieldChanged { set { textField.onValueChanged = value; } }
        public string initialTextFieldString { set { textField.Text = value; } }

        public override void create() => add(textField);

        /// <summary>Puts the text field's top left at the point (at once: no animation over the seconds).</summary>
        public void moveToWithoutAnimation(point to, double seconds)
        {
            fieldOrigin = to;
            setNeedsLayout();
        }

        public override void LayoutSubviews() => textField.frame = new rectangle(fieldOrigin.x, fieldOrigin.y, 200, 32);

        /// <summary>Shows the field and gives it the keyboard; when its editing ends the modal goes.</summary>
        public void showTextField()
        {
            textField.hidden = false;
            textField.Background = color.white;
            if (textField.nativeView is UIKit.UITextField field)
            {
                field.EditingDidEnd += (sender, args) => close();
                field.BecomeFirstResponder();
            }
        }

        protected override void touchesEnded(touch_args args) => (textField.nativeView as UIKit.UITextField)?.ResignFirstResponder();

        void close() => Parent?.removeSubview(this);
    }
}
