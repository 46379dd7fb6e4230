using jalrofen.vectors;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.model.equations;
using ixsavo.model.plots;
using System.Collections.Generic;
using System.Linq;
using beamer.model.crosssection;
using beamer.model;
using ixsavo.model.solver;
using jalrofen.unique;
using jalrofen.numerics;
using jalrofen.numerics.math;

namespace ixsavo.model.calculation
{
    /// <summary>
    /// Dispatched with at least the hlm and potentially the rest for displaying to user among several other cases
    /// </summary>
    internal struct minimal_view_results
    {
        /// <summary>
        /// Write-only; readers use _hlmOut, which stays null until hlm is assigned.
        /// </summary>
        public (CrossSectionModel groOut, int groupVolumeChoice)? hlm { set => _hlmOut = value; }
        public (CrossSectionModel groOut, int groupVolumeChoice)? _hlmOut;

        /// <summary>
        /// When applicable (a valid solution occurred), this is the ready to display curve generated from the beam solution
        /// </summary>
        public Vector bendingCurve { set => _bendingCurve = value; }
        public Vector _bendingCurve;

        /// <summary>
        /// When valid, it indicates that the analysis results are suitable to display.
        /// </summary>
        public results_summary? resultsSummary { set => _resultsSummary = value; }
        public results_summary? _resultsSummary;

        /// <summary>
        /// Write-only like the others. _reactions stays null unless assigned, so readers must check
        /// it before use.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, ixsavo.model.solver.constraint_results> reactions { set => _reactions = value; }
        public System.Collections.Generic.Dictionary<string, ixsavo.model.solver.constraint_results> _reactions;

    }
}
