/*
 * Shows a UIAlertView built from stored texts and lets callers await the tapped button as a
 * dialog_message_response. initialize fills the texts. show adds one button per non-empty title
 * and completes a TaskCompletionSource from the Clicked event. After the await it raises
 * OnButtonZeroClickedEx for index 0 and runs any once handler registered for the tapped title.
 * close dismisses the shown alert and completes a pending await with index -1.
 */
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

        /// <summary>
        /// Single-button form; the other two titles are reset so an earlier four-argument call
        /// leaves no extra buttons.
        /// </summary>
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

        /// <summary>
        /// Handlers keyed by lower-cased button title; each is removed as it runs, so it fires at
        /// most once.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, Action<dialog_message_response>> onceHandlers = new System.Collections.Generic.Dictionary<string, Action<dialog_message_response>>();
        UIAlertView shown;
        TaskCompletionSource<dialog_message_response> pending;

        public event Action<dialog_message_response, INativeAlert> OnButtonZeroClickedEx;

        /// <summary>
        /// Keys are lower-cased here and at lookup, so matching ignores case; registering the same
        /// title again replaces the handler.
        /// </summary>
        public void once(string button, Action<dialog_message_response> handler) => onceHandlers[button.ToLowerInvariant()] = handler;

        public void close() {
            shown?.DismissWithClickedButtonIndex(-1, true);
            // TrySetResult lets the pending task complete only once, even if a click already set
            // it.
            pending?.TrySetResult(new dialog_message_response { buttonIndex = -1, text = shown?.Message });
            pending = null;
            shown = null;
        }

        public void wireEvents() {
        }

        public void unwireEvents() {
        }

        public async Task<dialog_message_response> show() {
            var tcs = new TaskCompletionSource<dialog_message_response> ();
            // The title gets a marker character in front only when an accept button is given.
            var alert = new UIAlertView (
                (string.IsNullOrEmpty (acceptButton) ? "" : "\ufffe") + "Pay Attention",
                text,
                null,
                null /*cancelButtonTitle*/,
                null // otherButtonTitles
            );
            // Buttons are added in accept, other, cancel order, so indexes shift with empty
            // titles: with only accept and cancel, cancel is index 1.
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
            shown = alert;
            pending = tcs;

            var result = await tcs.Task;

            alert.Clicked -= clickedEventHandler;
            // Index 0 is the first non-empty title in that order.
            if (result.buttonIndex == 0) OnButtonZeroClickedEx?.Invoke(result, this);
            if (result.buttonText != null && onceHandlers.Remove(result.buttonText.ToLowerInvariant(), out var handler))
                handler(result);
            return result;
        }
    }
}
