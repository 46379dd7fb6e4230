using System.Threading.Tasks;
using jalrofen.view;

namespace ixsavo.view.client {
    /// <summary>The busy icon shown while the app waits on the design portal: an alert with no buttons, until hidden.</summary>
    internal class progress_icon {
        readonly string text;
        INativeAlert alert;

        progress_icon(string text) { this.text = text; }

        /// <summary>The icon shown while a report of the design is made.</summary>
        public static progress_icon appraising => new progress_icon("Appraising the design...");

        public progress_icon REAL_get_progress_icon_promise() => this;

        public Task<progress_icon> show() {
            alert = UIFramework.Current.createAlert();
            alert.initialize(text, null);
            alert.wireEvents();
            _ = alert.show();
            return Task.FromResult(this);
        }

        public Task hide() {
            alert.close();
            return Task.CompletedTask;
        }
    }
}
