using System;
using System.Linq;
using ixsavo.calculation;
using ixsavo.model.safety;
using ixtaro.equations;
using NumericVector = ixtaro.numerics.NumericVector;

namespace ixsavo.view.design.controller
{
	/// <summary>The view model's side of the results: the latest analysis, and what the results broadcast reads of it.</summary>
	partial class DesignViewModel
	{
		/// <summary>The latest analysis of the design (none before the first).</summary>
		public beam_analysis_multi_case_results latestResults { get; set; }

		/// <summary>The design under its live loads alone, as the latest analysis left it.</summary>
		public ixsavo.model.calculation.full_results? latestLiveLoadResults { get; set; }

		/// <summary>Where the ruler stands along the beam (m).</summary>
		public ruler_state ruler;

		load_combinations_state loadCombinationsState;
		/// <summary>The design's load combinations: the one selected, and a signal for each analysis of them.</summary>
		public load_combinations_state loadcombinations => loadCombinationsState ??= new load_combinations_state(this);

		/// <summary>The design's equations as the latest analysis gives them.</summary>
		public design_equations_state equations => new design_equations_state(latestResults);

		/// <summary>
		/// An equation of the design evaluated where along the beam it stands (m): the largest normal stress in the section
		/// there (the bending stress at the top or bottom fibre) against the yield stress (Pa). None without an analysis.
		/// </summary>
		public stress_evaluation evaluate_external_style_equations(string equationId, double position_m)
		{
			if (equationId != EquationIdsIxsavo.max_internal_stress || latestResults?.baseCaseResults?.plots is not { X: not null } p) return null;
			return new stress_evaluation
			{
				demand = Math.Max(Math.Abs(valueAt(p.X, p.bendingStressTop, position_m)), Math.Abs(valueAt(p.X, p.bendingStressBottom, position_m))),
				capacity = latestResults.full.profile?.yield_stress_Fy ?? double.PositiveInfinity,
			};
		}

		/// <summary>The curve's value at x, between its samples along X.</summary>
		public static double valueAt(NumericVector X, NumericVector curve, double x)
		{
			if (X == null || curve == null || X.Count == 0) return 0;
			var i = Enumerable.Range(1, Math.Max(0, X.Count - 1)).FirstOrDefault(k => X[k].value >= x);
			if (i == 0) return curve[x <= X[0].value ? 0 : X.Count - 1].value;
			var t = X[i].value == X[i - 1].value ? 0 : (x - X[i - 1].value) / (X[i].value - X[i - 1].value);
			return curve[i - 1].value + Math.Clamp(t, 0, 1) * (curve[i].value - curve[i - 1].value);
		}
	}

	struct ruler_state
	{
		public double position_m;
	}

	/// <summary>The design's load combinations as the screen follows them.</summary>
	class load_combinations_state
	{
		readonly DesignViewModel model;
		public load_combinations_state(DesignViewModel model) { this.model = model; }

		/// <summary>The selected combination, and each combination with its results.</summary>
		public (aldador.load_combination selected, (aldador.load_combination key, ixsavo.model.calculation.single_case_results value)[] results) data =>
			(model.selectedCombination, model.latestResults?.combination_results ?? []);

		public Action changed;
		public void fireChanged() => changed?.Invoke();
	}

	/// <summary>The design's equations: where along the beam (m) each of their spans ends.</summary>
	class design_equations_state
	{
		readonly beam_analysis_multi_case_results results;
		public design_equations_state(beam_analysis_multi_case_results results) { this.results = results; }

		public design_equations_state data => this;

		/// <summary>The spans' ends (m) under the combination (the supports make the spans, whatever the loads).</summary>
		public double[] locations_m(aldador.load_combination combination) =>
			(results?.full.equations ?? []).Select(e => e.subProblem.right).ToArray();
	}
}

namespace ixsavo.model.safety
{
	/// <summary>A stress (Pa) where an equation was evaluated, and the stress allowed there.</summary>
	class stress_evaluation
	{
		public double demand, capacity;
	}
}
