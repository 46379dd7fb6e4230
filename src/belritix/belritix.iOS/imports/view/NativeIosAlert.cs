using System;
using UIKit;
using CoreGraphics;
using System.Threading.Tasks;
using Foundation;

namespace jalrofen.view {
    class NativeIosAlert : INativeAlert {
        private string text;
        private string acceptButton;
        private string otherButton;
        private string cancelButton;

        public void initialize(string text, string acceptButton) {
            this.text = text;
            this.acceptButton = acceptButton;
            this.otherButton = null;
            this.cancelButton = null;
        }

        public void initialize(string text, string acceptButton, string otherButton, string cancelButton) {
            this.text = text;
            this.acceptButton = acceptButton;
            this.otherButton = otherButton;
            this.cancelButton = cancelButton;
        }

        public void wireEvents() {
        }

        public void unwireEvents() {
        }

        public async Task<dialog_message_response> show() {
            var tcs = new TaskCompletionSource<dialog_message_response> ();
            var alert = new UIAlertView (
                (string.IsNullOrEmpty (acceptButton) ? "" : "\ufffe") + "Pay Attention",
                text,
                null,
                null /*cancelButtonTitle*/,
                null // otherButtonTitles
            );
            if (!string.IsNullOrEmpty (acceptButton))
                alert.AddButton (acceptButton);
            if (!string.IsNullOrEmpty (otherButton))
                alert.AddButton (otherButton);
            if (!string.IsNullOrEmpty (cancelButton))
                alert.AddButton (cancelButton);

            EventHandler<UIButtonEventArgs> clickedEventHandler = (sender, e) => {
                tcs.SetResult (new dialog_message_response {
                    buttonIndex = e.ButtonIndex,
                    buttonText = alert.ButtonTitle (e.ButtonIndex),
                    text = alert.Message
                });
            };
            alert.Clicked += clickedEventHandler;

            alert.Show ();

            var result = await tcs.Task;

            alert.Clicked -= clickedEventHandler;
            return result;
        }
    }
}
