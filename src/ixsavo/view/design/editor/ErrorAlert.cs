namespace ixsavo.view.design.editor
{
    using jalrofen.view;

    /// <summary>An alert about the design: a native one with its message, or a view its owner lays over what it is about,
    /// hidden until shown, which its dismiss button closes.</summary>
    internal class ErrorAlert : APortableView
    {
        private readonly INativeAlert alert;
        public readonly LabelButtonUIViewEx dismissButton = new LabelButtonUIViewEx();

        /// <summary>
        /// A native alert titled "Unsaved Changes" with OK and Cancel. Only the parameterless
        /// constructor hides the view and adds the dismiss button.
        /// </summary>
        public ErrorAlert(string message)
        {
            this.alert = jalrofen.Native.alert("Unsaved Changes", message, new[] { "OK", "Cancel" });
        }

        public ErrorAlert() : this("")
        {
            hidden = true;
            add(dismissButton);
        }

        public override void wireEvents()
        {
            // OK closes the alert, handled once.
            this.alert.once("ok", (r) => this.alert.close());
            this.alert.wireEvents();
            dismissButton.onClick = _ => hidden = true;
        }

        /// <summary>The dismiss button along the bottom, as high as a touch where it keeps the default height.</summary>
        public override void LayoutSubviews()
        {
            // For example, a height of 300 without the default height gives a 100-tall button at y
            // = 300 - 100 - 12 = 188.
            var h = dismissButton.forceDefaultHeight ? dismissButton.idealHeight : height / 3;
            dismissButton.frame = new jalrofen.drawing.rectangle(12, height - h - 12, width - 24, h);
        }

        public override void unwireEvents()
        {
            this.alert.unwireEvents();
        }
    }
}
