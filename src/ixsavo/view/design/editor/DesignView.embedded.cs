namespace ixsavo.view.design.editor
{
    using ixsavo.view.controllers;
    using ixsavo.view.design.controller;

    /// <summary>A design view embedded in another screen (a frame member's beam design in the frame designer's side panel).</summary>
    internal partial class DesignView
    {
        /// <summary>A design view whose design controller takes its input focus (and numpad) from the screen it is embedded in.</summary>
        public DesignView(InputFocusController inputFocusController) : this() =>
            this.controller = new BeamDesignViewController(focusController: inputFocusController);

        public BeamDesignViewController designController => this._controller;

        /// <summary>Shows the results over the design, then calls back.</summary>
        protected void displayResultsZoomed(System.Action onCompletion)
        {
            this.displayingResultsPanel = true;
            onCompletion?.Invoke();
        }

        /// <summary>Shows the results beside the design, then calls back.</summary>
        protected void displayResultsExtended(System.Action onCompletion)
        {
            this.displayingRightPanel = false;
            this.displayingResultsPanel = true;
            onCompletion?.Invoke();
        }
    }
}
