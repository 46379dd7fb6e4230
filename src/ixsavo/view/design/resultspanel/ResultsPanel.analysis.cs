using ixsavo.model.limits;
using ixsavo.model.plots;

namespace ixsavo.view.design.resultspanel {
    /// <summary>The cross-section stress analysis the design screen last handed the panel, and whether its design is valid.</summary>
    partial class ResultsPanel {
        public class analysis_info {
            public limit_plot_vectors? plot_vectors;
            public readonly stress_analysis_info stress_analysis = new stress_analysis_info();
        }

        public class stress_analysis_info {
            public double stress_ratios;
            public max_internal_stress_vertical_plots? internal_stresses;
        }

        public readonly analysis_info analysisInfo = new analysis_info();

        public bool is_valid;

        /// <summary>Opens the results page of that name (the design screen's request for a result's page).</summary>
        public void displayResultsActivity(string name) => displayPage(name);
    }
}
