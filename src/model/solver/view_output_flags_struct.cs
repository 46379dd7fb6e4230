using System;

namespace ixsavo.model.solver
{
	/// <summary>
	/// Flags that determine which portions of the output
	/// should be considered for display in the <see cref="view.design.resultspanel.ResultsPanel"/>.
	/// </summary>
	struct view_output_flags
	{
		/// <summary>
		/// The add-load and add-support prompts are neither set by all nor merged by the |
		/// operator.
		/// </summary>
		public bool
		displayShearAndMomentResults,
		displayShear,
		displayTensile,
		displayMoment,
		displayDeflectionResults,
		displaySlopeResults,
		displayAddOneLoad,
		displayAddOneSupport,
		displayAddMoreSupports;

		/// <summary>
		/// This flag has three states, and both the default and all leave it null.
		/// </summary>
		public bool? unstableSystemOfEquations;

		/// <summary>
		/// True if some loads were not taken into account for beam calculations
		/// because they are to the right of the beam end.
		/// </summary>
		public bool someLoadsIgnored;

		/// <summary>
		/// True if some constraints were not taken into account for beam calculations
		/// because they are to the right of the beam end.
		/// </summary>
		public bool someConstraintsIgnored;

		/// <summary>
		/// Denotes a fatal error that is blocking any calculations from getting done.
		/// </summary>
		public bool fatalError;

		/// <summary>
		/// Whether our program procurement processes have been unsuccessful
		/// so that our calculations are blocked.
		/// </summary>
		public bool invalidLicense;

		public bool displayHorizontalDeflection;
		/// <summary>
		/// True when if the problem entails deflection equations the user may want to
		/// see, although results are not available for some reason (such as there being
		/// a mode that traps, or not defining a range needed to calculate the
		/// deflections to satisfaction.)
		/// Or, if displyeing problem results is desired prior to the full determination
		/// of the deflection equations, such as when too many types of support conditions
		/// are defined already.
		/// </summary>
		public bool displayDeflectionEquations;

		/// <summary>Every portion of the output displayed.</summary>
		public static view_output_flags all => new view_output_flags {
			displayShearAndMomentResults = true, displayShear = true, displayTensile = true, displayMoment = true,
			displayDeflectionResults = true, displaySlopeResults = true, displayHorizontalDeflection = true, displayDeflectionEquations = true,
		};

		/// <summary>The portions either displays (the first one's other flags kept).</summary>
		public static view_output_flags operator |(view_output_flags a, view_output_flags b)
		{
			// Only these eight display flags merge. For example, a showing shear only | b showing
			// moment only shows both. Every other flag comes from a.
			a.displayShearAndMomentResults |= b.displayShearAndMomentResults; a.displayShear |= b.displayShear; a.displayTensile |= b.displayTensile;
			a.displayMoment |= b.displayMoment; a.displayDeflectionResults |= b.displayDeflectionResults; a.displaySlopeResults |= b.displaySlopeResults;
			a.displayHorizontalDeflection |= b.displayHorizontalDeflection; a.displayDeflectionEquations |= b.displayDeflectionEquations;
			return a;
		}
	}
}
