using System;
using System.Threading.Tasks;

namespace jalrofen.view
{
    /// <summary>The dialogs a screen shows over itself: an alert is built (title, message, buttons), shown under its id,
    /// and calls its handler with the button the user taps.</summary>
    class screens
    {
        public enum dialog_id { OPTION_TAP_INFO }

        public alert_builder alert => new alert_builder();

        public class alert_builder
        {
            string _title, _message;
            string[] _buttons = { "OK" };

            public alert_builder title(string title) { _title = title; return this; }
            public alert_builder message(string message) { _message = message; return this; }
            /// <summary>Shown at once, not after the dialogs before it.</summary>
            public alert_builder instant => this;
            public alert_builder buttons(params string[] buttons) { _buttons = buttons; return this; }
            public shown_alert show(dialog_id id) => new shown_alert(Native.alert(_title, _message, _buttons).show());
        }

        public class shown_alert
        {
            readonly Task<dialog_message_response> response;
            public shown_alert(Task<dialog_message_response> response) => this.response = response;
            public async void calls(Action<dialog_message_response> handler) => handler(await response);
        }
    }
}
