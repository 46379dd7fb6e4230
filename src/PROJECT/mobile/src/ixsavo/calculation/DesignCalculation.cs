/*
 * Runs the beam analysis for one design. solveCase converts a setup to solver input and solves it.
 * It then wraps each subproblem's equations as partitions, samples them into diagrams, and derives
 * display flags and a displacement summary from whether the solver failed. calculate solves the
 * base case and every load combination of the design method, then checks strengths and deflections
 * by limit state. It also builds a stress envelope from the strength cases and derives the
 * cross-section profile, limits and stress ratios from that envelope.
 */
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
using NumericVector = ixtaro.numerics.NumericVector;
using aldador;
using ixsavo.analysis;
using ixsavo.model.limitplots;

namespace ixsavo.calculation;

internal static class DesignCalculation
{
    /// <summary>
    /// The target number of samples along the whole beam, passed to Plots.sample as gridSize;
    /// FAST_GRID_SIZE is the coarser alternative.
    /// </summary>
    internal static readonly int DEFAULT_GRID_SIZE = 200;
    internal static readonly int FAST_GRID_SIZE = 50;
    /// <summary>
    /// The number of points across the section's depth, used for the vertical stress profile and
    /// its limit vectors in calculate.
    /// </summary>
    private const int CROSS_SECTION_VERTICAL_GRID_SIZE = 600;
    private const int FAST_CROSS_SECTION_VERTICAL_GRID_SIZE = 20;

    static NumericValue nv(double value) => new(value, 0);

    /// <summary>One load case of the beam: the solver's output, and the results it gives (equations, diagrams).</summary>
    internal static (internal_solver_output output, full_results results) solveCase(minimal_beam_setup_model setup, int gridSize)
    {
        var input = BeamSolverModelAdapter.toSolverInput(setup);
        var output = MultiSpanBeam.solve(input);
        // A partition is marked isLast only for the final equation of a subproblem that is itself
        // flagged last.
        var equations = output.subProblems.Select(s => (s, s.eqs.Select((e, i) => new EquationPartition
        {
            left = e.left, right = e.right, isLast = s.isLast && i == s.eqs.Length - 1, aggregate = e,
        }).ToArray())).ToArray();
        var flattened = equations.SelectMany(e => e.Item2).ToArray();
        var plots = Plots.sample(flattened, input.beamLength, gridSize);
        // DefaultIfEmpty(0) keeps First, Last, Min and Max from throwing when the diagrams have no
        // samples.
        var deltas = Enumerable.Range(0, plots.Deltas.Count).Select(i => plots.Deltas[i].value).DefaultIfEmpty(0).ToArray();
        // On solver failure, every result display is off and the summary is null. With no loads or
        // no supports, the user is prompted to add one; a failure with supports present asks for
        // more. Horizontal deflection shows only when some force or distributed load has a nonzero
        // valueX or valueX2.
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

    /// <summary>
    /// Computes stresses for the case's diagrams over the section profile, plus support reactions
    /// keyed by support id.
    /// </summary>
    static single_case_results single((internal_solver_output output, full_results results) c, section_properties profile) => new()
    {
        equations = c.results.flattenedEquations,
        plots = CrossSectionStress.stresses(c.results.plots, profile),
        constraintReactions = ConstraintResults.reactions(c.output),
    };

    /// <summary>
    /// The design's analysis: the beam under all its loads (the base case) and under each load combination of its design
    /// method, the combinations' envelope, the reactions and stresses, and the checks: strengths against the strength
    /// combinations (the base case without any), deflections against the serviceability ones (else the base case).
    /// </summary>
    public static beam_analysis_multi_case_results calculate(BeamAnalysisFile design, int gridSize)
    {
        // The weight load is added once here. withBeamWeight clears the flag, so solveCase's own
        // call adds nothing, and the weight load is among the loads handed to the combinations.
        var setup = BeamSolverModelAdapter.withBeamWeight(BeamSolverModelAdapter.setupOf(design));
        var baseCase = solveCase(setup, gridSize);
        var loads = setup.pointLoads.Cast<ILoad>().Concat(setup.distributedLoads).ToArray();
        var cases = DesignSituations.combinations(design.designMethod, loads)
            .Select(c => (combination: c, result: solveCase(DesignSituations.apply(setup, c), gridSize))).ToArray();
        // Returns the results of the combinations of one limit state, or just the base case when
        // there are none. For a design method other than ASD, LRFD or EU, both lists hold only the
        // base case.
        full_results[] of(LimitStateType type) => cases.Where(c => c.combination.key.Item2 == type).Select(c => c.result.results).DefaultIfEmpty(baseCase.results).ToArray();

        var profile = ixsavo.analysis.GeometryAnalysis.sectionProperties(setup);
        // The longest span, or the beam length when the solver gives no subproblems.
        var spans = baseCase.output.subProblems.Select(s => s.L).DefaultIfEmpty(BeamSolverModelAdapter.si(setup.beamLength)).Max();
        var strength = LimitPlots.parameters(setup, profile, spans);
        // The deflection limit denominator, 360 when the design has no limits or no value.
        var denominator = (double?)setup.limits?.deflectionLimitDenominator ?? 360;
        var (full, ratios) = LimitPlots.check(baseCase.results, strength, design.designMethod, of(LimitStateType.ultimate), of(LimitStateType.serviceability), denominator);
        var strengthCases = of(LimitStateType.ultimate);
        // The envelope covers only the ultimate cases, or the base case when there are none.
        var envelope = CrossSectionStress.stresses(Envelope.of(strengthCases, BeamSolverModelAdapter.si(setup.beamLength), gridSize), profile);
        double largest(NumericVector v) => v == null ? 0 : Enumerable.Range(0, v.Count).Select(i => System.Math.Abs(v[i].value)).DefaultIfEmpty(0).Max();
        var Fy = profile.yield_stress_Fy ?? double.NaN;
        // The largest bending stress over Fy and the largest shear stress over 0.6 Fy. For
        // example, 180 MPa and 60 MPa with Fy of 250 MPa give 0.72 and 0.4. Without an Fy, both
        // ratios are NaN.
        var (flexural, shear) = (System.Math.Max(largest(envelope.bendingStressTop), largest(envelope.bendingStressBottom)) / Fy, largest(envelope.shearStress) / (0.6 * Fy));
        // The signed value of largest magnitude, the first one on ties, or 0 for an empty vector.
        double governing(NumericVector v) => Enumerable.Range(0, v.Count).Select(i => v[i].value).DefaultIfEmpty(0).MaxBy(System.Math.Abs);
        // N, V and M are each the governing value on its own, so they can come from different
        // points along the beam.
        var vertical = CrossSectionStress.withExtremes(CrossSectionStress.vertical(profile, governing(envelope.ForcesX), governing(envelope.Forces), governing(envelope.Moments), CROSS_SECTION_VERTICAL_GRID_SIZE), envelope, profile);
        var limits = CrossSectionStress.limits(profile, CROSS_SECTION_VERTICAL_GRID_SIZE);
        // A failed base case has no summary, so the displacements fall back to default values.
        var summary = baseCase.results.resultsSummary ?? default;
        return new beam_analysis_multi_case_results
        {
            beam_setup = new common_beam_setup
            {
                id = setup.id, beamLength = setup.beamLength, beamAngle = setup.beamAngle, crossSection = setup.crossSection,
                material = setup.material, limits = setup.limits, supports = setup.supports,
            },
            loads_spec = new document_loads_spec { pointLoads = setup.pointLoads, distributedLoads = setup.distributedLoads },
            strength = strength,
            baseCaseResults = single(baseCase, profile),
            combination_results = cases.Select(c => (c.combination, single(c.result, profile))).ToArray(),
            envelope_plots = envelope,
            max_stress_plots_v = vertical,
            limit_plots = limits,
            loadRatios = ratios,
            stressRatios = CrossSectionStress.ratios(new ixsavo.limitchecks.stress_ratios { FlexuralMax = flexural, DisplacementMax = shear, Max = System.Math.Max(flexural, shear) }, vertical, limits),
            displacement = new displacement_results
            {
                leftDisplacementValue = summary.leftDisplacementValue, rightDisplacementValue = summary.rightDisplacementValue,
                minDisplacementValue = summary.minDisplacementValue, maxDisplacementValue = summary.maxDisplacementValue,
            },
            full = full,
        };
    }
}
