using ixsavo.view.min.plot;
using ixsavo.model.calculation;

namespace ixsavo.view.design.resultspanel {
    /// <summary>How the panel's toolbar closes, and the latest results it was given (a page opened later shows them).</summary>
    partial class ResultsPanel {
        enum ToolbarCloseMode { Close, Back }

        ToolbarCloseMode toolbarCloseMode;

        /// <summary>
        /// Stays at its default until the panel is first given results.
        /// </summary>
        diagrams_update latestUpdate;

        const double toolbarHeight = 44;

        /// <summary>The design's new results: the page shown takes them.</summary>
        void receiveDiagramsUpdate(diagrams_update update) => receivePropsUpdate((update, update.ruler));
    }
}
