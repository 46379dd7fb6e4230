using ixsavo.model.plots;
using ixsavo.model.calculation;
using ixsavo.limitchecks;
using ixsavo.model.solver;
using System.Collections.Generic;
using aldador;

namespace ixsavo.calculation;

/// <summary>
/// Represents the results of a beam analysis for multiple load cases and resistance cases, including supports, strength, and geometry evaluations.
/// </summary>
internal record beam_analysis_multi_case_results
{
	/// <summary>
	/// Contains details about the beam's supports, including their positions, reactions, and constraints, analyzed under multiple load cases.
	/// </summary>
	public common_beam_setup beam_setup {get;init;} // supports (new version)
	/// <summary>
	/// Settable after construction, unlike the init-only members around it, so it can be replaced
	/// on a built record.
	/// </summary>
	public document_loads_spec loads_spec { get; set; }

	/// <inheritdoc cref="strength_analysis"/>
	public strength_analysis strength {get; init;}

	/// <inheritdoc cref="geometry_analysis"/>
	public geometry_analysis geometry {get; init;}

	/// <inheritdoc cref="single_case_results"/>
	public single_case_results baseCaseResults { get; init;} // the results for the basic loadcase (included with all outputs)
	/// <summary>
	/// Plain public fields rather than properties: they can be assigned at any time, and a
	/// with-expression copies them like the other members.
	/// </summary>
	public ixsavo.limitchecks.load_ratios loadRatios;
	public ixsavo.limitchecks.stress_ratios stressRatios;
	/// <inheritdoc cref="ixsavo.model.plots.plots"/>
	public ixsavo.model.plots.plots envelope_plots {get;init;}
	/// <inheritdoc cref="single_case_results"/>
	public (load_combination key,single_case_results value)[] combination_results {get;init;}
	public (jalrofen.vectors.Vector, jalrofen.vectors.Vector)? bendingCurve { get; init; }
	public ixsavo.model.solver.displacement_results? displacement { get; init; }
	public ixsavo.model.plots.max_internal_stress_vertical_plots? max_stress_plots_v { get; init; }
	/// <summary>The allowed stresses drawn beside the section's stress profiles.</summary>
	public ixsavo.model.limits.limit_plot_vectors? limit_plots { get; init; }
	/// <summary>
	/// Key is constraint key
	/// </summary>
	public System.Collections.Generic.Dictionary<string, model.solver.constraint_result_models> aggregateReactions { get; set; }
	/// <summary>The base case's results with the design's checks over its combinations, as the result pages show them.</summary>
	public full_results full { get; init; }
}

/// <summary>
/// This contains data on the strength of the beam and is invariant under beam load changes.
/// </summary>
internal struct strength_analysis
{
	/// <summary>
	/// Being a struct, this is copied whenever it is assigned or read from the record, so changing
	/// a copy leaves the stored results unchanged.
	/// </summary>
	public section_properties profile;
	public tension_params tension;
	public compression_params compression;
	public shear_params shear;

	public flexure_params flexure { get; set; }
}
