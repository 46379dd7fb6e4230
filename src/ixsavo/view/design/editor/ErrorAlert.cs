namespace ixsavo.view.design.editor
{
    using jalrofen.view;

    internal class ErrorAlert
    {
        private readonly INativeAlert alert;

        public ErrorAlert(string message)
        {
            this.alert = jalrofen.Native.alert("Unsaved Changes", message, new[] { "OK", "Cancel" });
        }

        public void wireEvents()
        {
            this.alert.once("ok", (r) => this.alert.close());
            this.alert.wireEvents();
        }

        /// <summary>A native alert is laid out by the system: there is nothing to place.</summary>
        public void place(double x, double y, double width, double height) { }

        public void unwireEvents()
        {
            this.alert.unwireEvents();
        }
    }
}
