using System.Linq;
using System.Threading.Tasks;
using jalrofen.view;

namespace ixsavo.view.client {
    /// <summary>A message with a header and up to three buttons; answers with the button pressed.</summary>
    internal static class alert_dialog_view {
        public static Task<dialog_message_response> REAL_alert_message_show(string header, string message, string[] buttons, bool useUMCoordinates) {
            var alert = UIFramework.Current.createAlert();
            alert.initialize(string.IsNullOrEmpty(message) ? header : header + "\n" + message, buttons.ElementAtOrDefault(0), buttons.ElementAtOrDefault(1), buttons.ElementAtOrDefault(2));
            alert.wireEvents();
            return alert.show();
        }
    }
}
