using ixsavo.view.min.plot;

namespace ixsavo.view.design.resultspanel {
    /// <summary>How the panel's toolbar closes, and the latest results it was given (a page opened later shows them).</summary>
    partial class ResultsPanel {
        enum ToolbarCloseMode { Close, Back }

        ToolbarCloseMode toolbarCloseMode;

        diagrams_update latestUpdate;
    }
}
