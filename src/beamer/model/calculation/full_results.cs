using System;
using ixsavo.model.solver;
using ixsavo.model.equations;
using jalrofen.vectors;
using ixsavo.model.plots;
using ixsavo.model.calculation;
using frame.model.integration;

namespace ixsavo.model.calculation
{
    /// <summary>
    /// The output solution and various ancillary data.
    /// This structure contains everything that is, or might be needed to display the progress and results of the solution.
    /// </summary>
    /// <remarks>
    /// Both simple beam results and rigid frame nodal & beam results end up here. For maximal reuse adapter structures are created for these analyses, and are included
    /// as optional items in this structure. So, a simple beam analysis has a null frameBeam value, and frame nodes have null values for bendingCurve, resultsSummary, spans, equations, flattenedEquations,
    /// and plots, whereas the inverse occurs for the frame beam solution. 
    /// </remarks>
    internal struct full_results
    {
        // reasons are recorded in the flags
        public ixsavo.model.solver.solver_output_flags outputFlags { get => _outputFlags; set => _outputFlags = value; }
        public ixsavo.model.solver.solver_output_flags _outputFlags;

        /// <summary>
        /// When applicable (a valid solution occurred), this is the ready to display curve generated from the beam solution
        /// </summary>
        public Vector bendingCurve { set => _bendingCurve = value; }
        public Vector _bendingCurve;

        /// <summary>
        /// When valid, it indicates that the analysis results are suitable to display.
        /// </summary>
        public results_summary? resultsSummary { get => _resultsSummary; set => _resultsSummary = value; }
        public results_summary? _resultsSummary;

        public bool displayResults { get => _displayResults; set => _displayResults = value; }
        public bool _displayResults;

        /// <summary>
        /// Span divisions are recorded here for displaying the bending curve according
        /// to load effects on span divisions.
        /// </summary>
        public span_description[] spans { get => _spans; set => _spans = value; }
        public span_description[] _spans;

        /// <summary>
        /// When a valid solution occurs this obtains. One or more equations with some combination of textual and LaTeX formula substitutable output
        /// </summary>
        /// <see cref="full_results.flattenedEquations"/>
        public (equation_source subProblem, EquationPartition[] equations)[] equations { get => _equations; set => _equations = value; }
        public (equation_source subProblem, EquationPartition[] equations)[] _equations;

        /// <summary>
        /// A flattenized version of equations 
        /// <see cref="full_results.equations"/>
        /// </summary>
        public EquationPartition[] flattenedEquations { get => _flattenedEquations; set => _flattenedEquations = value; }
        public EquationPartition[] _flattenedEquations;

        public shear_moment_deflection_plots plots { get => _plots; set => _plots = value; }
        public shear_moment_deflection_plots _plots;

        public frame_beam_solver_integration? frameBeam { set => _frameBeam = value; }
        public frame_beam_solver_integration? _frameBeam;

        public tension_params tension { get => _tension; set => _tension = value; }
        public tension_params _tension;

        public compression_params compression { get => _compression; set => _compression = value; }
        public compression_params _compression;

        public flexure_params flexure { get => _flexure; set => _flexure = value; }
        public flexure_params _flexure;

        public shear_params shear { get => _shear; set => _shear = value; }
        public shear_params _shear;

        public section_properties profile { get => _profile; set => _profile = value; }
        public section_properties _profile;

        // the checks' results as the result pages show them
        public ixsavo.model.strength.strength_result flexure_bending_s { get; set; }
        public ixsavo.model.strength.strength_result flexure_bending_IS { get; set; }
        public ixsavo.model.strength.strength_result flexure_bending_ff { get; set; }
        public ixsavo.model.strength.strength_result shear_s { get; set; }
        public ixsavo.model.strength.strength_result shear_IS { get; set; }
        public ixsavo.model.strength.strength_result shear_ff { get; set; }
        public ixsavo.model.strength.strength_result tension_s { get; set; }
        public ixsavo.model.strength.strength_result tension_IS { get; set; }
        public ixsavo.model.strength.strength_result tension_ff { get; set; }
        public ixsavo.model.strength.strength_result compression_s { get; set; }
        public ixsavo.model.strength.strength_result compression_IS { get; set; }
        public ixsavo.model.strength.strength_result compression_ff { get; set; }
        public ixsavo.model.strength.strength_result deflection_fs { get; set; }
        public ixsavo.model.strength.strength_result deflection_IS { get; set; }
        public ixsavo.model.strength.strength_result deflection_ff { get; set; }
        // each limit state's available strength, as the checks give it
        public ixsavo.model.strength.flexure_strength flexure_limit_states { get; set; }
        public ixsavo.model.strength.tension_strength tension_limit_states { get; set; }
        public ixsavo.model.strength.compression_strength compression_limit_states { get; set; }
    }
}
