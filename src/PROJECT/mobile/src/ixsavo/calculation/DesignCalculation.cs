using beamer.model.forces;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;
using beamer.model.settings;
using jalrofen.app;
using ixsavo.view.design.tip;
using System.Linq;
using ixsavo.solver;
using ixtaro.numerics;
using NumericValue = ixtaro.numerics.NumericValue;

namespace ixsavo.calculation;

internal static class DesignCalculation
{
    internal static readonly int DEFAULT_GRID_SIZE = 200;
    internal static readonly int FAST_GRID_SIZE = 50;
    private const int CROSS_SECTION_VERTICAL_GRID_SIZE = 600;
    private const int FAST_CROSS_SECTION_VERTICAL_GRID_SIZE = 20;

    static NumericValue nv(double value) => new(value, 0);

    /// <summary>One load case of the beam: the solver's output, and the results it gives (equations, diagrams).</summary>
    internal static (internal_solver_output output, full_results results) solveCase(minimal_beam_setup_model setup, int gridSize)
    {
        var input = BeamSolverModelAdapter.toSolverInput(setup);
        var output = MultiSpanBeam.solve(input);
        var equations = output.subProblems.Select(s => (s, s.eqs.Select((e, i) => new EquationPartition
        {
            left = e.left, right = e.right, isLast = s.isLast && i == s.eqs.Length - 1, aggregate = e,
        }).ToArray())).ToArray();
        var flattened = equations.SelectMany(e => e.Item2).ToArray();
        var plots = Plots.sample(flattened, input.beamLength, gridSize);
        var deltas = Enumerable.Range(0, plots.Deltas.Count).Select(i => plots.Deltas[i].value).DefaultIfEmpty(0).ToArray();
        var failed = output.solverFailure;
        return (output, new full_results
        {
            outputFlags = new solver_output_flags
            {
                displayShearAndMomentResults = !failed, displayShear = !failed, displayMoment = !failed, displayTensile = !failed,
                displayDeflectionResults = !failed, displaySlopeResults = !failed, displayDeflectionEquations = !failed,
                displayHorizontalDeflection = !failed && input.loads.Any(l => l is ixtaro.frame.model.beam_force_load { valueX.value: not 0 }
                    or ixtaro.frame.model.beam_distributed_load { valueX.value: not 0 } or ixtaro.frame.model.beam_distributed_load { valueX2.value: not 0 }),
                displayAddOneLoad = input.loads.Length == 0,
                displayAddOneSupport = input.constraints.Length == 0,
                displayAddMoreSupports = failed && input.constraints.Length > 0,
                unstableSystemOfEquations = failed,
            },
            displayResults = !failed,
            spans = output.subProblems.Select(s => new span_description { left = nv(s.left), right = nv(s.right), spanLength = nv(s.L), isCantilever = s.isCantilever }).ToArray(),
            equations = equations,
            flattenedEquations = flattened,
            plots = plots,
            resultsSummary = failed ? null : new results_summary
            {
                leftDisplacementValue = deltas.First(), rightDisplacementValue = deltas.Last(),
                minDisplacementValue = deltas.Min(), maxDisplacementValue = deltas.Max(),
            },
        });
    }

    /// <summary>One load case of the beam: its equations, diagrams and flags.</summary>
    public static full_results solve(minimal_beam_setup_model setup, int gridSize) => solveCase(setup, gridSize).results;
}
