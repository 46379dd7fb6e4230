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

        public void unwireEvents()
        {
            this.alert.unwireEvents();
        }
    }
}
