/*
 * Holds the beam view's solver output: an optional displacement summary, an optional bending curve
 * given as a pair of x and y vectors, and constraint results keyed by string. Three of these
 * values are each kept in a backing field behind a get/set property, and every setter is marked so
 * it is never inlined.
 */
using beamer.model.render;
using jalrofen.vectors;
using ixtaro.numerics;
using ixsavo.model.solver;
using System.Collections.Generic;

namespace ixsavo.view.beam {
    internal class BeamViewState {
        displacement_results? _resultsSummary;
        /// <summary>
        /// Not initialised here, so it stays null until maybeConstraintResults is assigned.
        /// </summary>
        Dictionary<string, constraint_result_models> _maybeConstraintResults;
        (Vector x, Vector y)? _maybeBendingCurve;
        public displacement_results? resultsSummary { get => _resultsSummary; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _resultsSummary = value; }
        public (Vector x, Vector y)? maybeBendingCurve { get => _maybeBendingCurve; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _maybeBendingCurve = value; }
        public (rasterized_path[] closedPaths, (jalrofen.drawing.point p, jalrofen.drawing.point n)[] _)? lowPolygonCrossSection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public Dictionary<string, constraint_result_models> maybeConstraintResults { get => _maybeConstraintResults; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _maybeConstraintResults = value; }
    }
}
