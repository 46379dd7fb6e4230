using System;
using System.Linq;
using dike.math.Algebra;
using ixsavo.model.plots;
using ixtaro.units;

namespace ixsavo.view.min.plot
{
	/// <summary>
	/// The section's side of an update, as the stress pages read it: the stresses at the section's layers (their extents,
	/// seen from the view the diagrams show), where the largest is, the ratio of the bottom one to the yield stress.
	/// </summary>
	partial struct diagrams_update
	{
		/// <summary>The stresses at the section's layers along the beam, by the view they are seen from.</summary>
		public model_marks<view_stresses> maybeModelToModel
		{
			get
			{
				// The lambda ignores the view, so every view gets the same bottom stresses.
				var stresses = new view_stresses { bendingStressPlast = new layer_stresses { bendingStressBottom = bottom } };
				return new model_marks<view_stresses>(_ => stresses);
			}
		}

		/// <summary>The ranges of the bottom layer's tensile and compressive stresses, by view.</summary>
		public limit_tessellation limitTess
		{
			get
			{
				// Positive stresses count as tension and negative ones as compression. Zeros are
				// in neither.
				var limits = new limit_layers { bendingStressBottom = band(bottomStresses) };
				return new limit_tessellation { maybeModel = new model_marks<limit_layers>(_ => limits) };
			}
		}

		/// <summary>The output as a whole (none for an empty design): where its largest bottom stress is, its results and the material properties they took.</summary>
		public general_output general(bool isEmpty) => isEmpty ? new general_output() : new general_output
		{
			extremeValues = new extreme_values { globalOutputPoint = bottomStresses.Length == 0 ? null : new output_point { position = stressPlots.X[Array.IndexOf(bottomStresses, bottomStresses.MaxBy(Math.Abs))].value } },
			input = results,
			selectedMaterialList = results.profile == null ? new ixsavo.model.calculation.section_properties[0] : new[] { results.profile },
		};

		/// <summary>Whether the diagrams show the checks' limits: where there are results.</summary>
		public bool enableLimits => results.displayResults;

		/// <summary>The conditions the materials serve in (°C, % relative humidity); the app's materials take no factor for them.</summary>
		public double temperature { get; set; }
		public double humidity { get; set; }

		/// <summary>The bottom layer's stresses' extent, as the diagram's limits.</summary>
		public plot_limits plotLimits => new plot_limits(bottom.min.value, bottom.max.value);

		/// <summary>The ratio of the bottom layer's largest stress to the yield stress.</summary>
		public update_ratios ratios => new update_ratios { stress = new layer_ratios { bottomRatio = bottomStresses.Select(Math.Abs).DefaultIfEmpty(0).Max() / (results.profile?.yield_stress_Fy ?? double.NaN) } };

		/// <summary>The rulers the update was made with: the vertical one across the section (none: none stands).</summary>
		public update_rulers latestRuler => new update_rulers();

		/// <summary>
		/// This goes through the indexer, so an update for a single diagram reads that diagram's
		/// curve instead of the bottom bending stress.
		/// </summary>
		double[] bottomStresses => plotValues(this[ResultsPages.bottomBendingStress].y);

		/// <summary>
		/// DefaultIfEmpty makes an empty curve the interval from 0 to 0.
		/// </summary>
		Interval<Length> bottom => new Interval<Length>(new Length(bottomStresses.DefaultIfEmpty(0).Min()), new Length(bottomStresses.DefaultIfEmpty(0).Max()), BoundSystem.BruteForce)
		{
			plot = this[ResultsPages.bottomBendingStress],
		};

		/// <summary>
		/// A null vector gives an empty array.
		/// </summary>
		static double[] plotValues(ixtaro.numerics.NumericVector v) => Enumerable.Range(0, v?.Count ?? 0).Select(i => v[i].value).ToArray();

		static stress_band band(double[] stresses) => new stress_band
		{
			tension = range(stresses.Where(s => s > 0)),
			compression = range(stresses.Where(s => s < 0)),
		};

		static band_range range(System.Collections.Generic.IEnumerable<double> values) =>
			values.Any() ? new band_range { min = values.Min(), max = values.Max() } : new band_range();
	}

	/// <summary>A model's values by the view they are seen from.</summary>
	class model_marks<T>
	{
		/// <summary>
		/// The function is called again on each get, for whichever view is asked.
		/// </summary>
		public model_marks(Func<plot_view, T> ofView) { maybeMark = new view_marks<T>(ofView); }
		public readonly view_marks<T> maybeMark;
	}

	class view_marks<T>
	{
		readonly Func<plot_view, T> ofView;
		public view_marks(Func<plot_view, T> ofView) { this.ofView = ofView; }
		public T get(plot_view view) => ofView(view);
	}

	/// <summary>The stresses seen from a view: at the section's layers.</summary>
	class view_stresses
	{
		public layer_stresses bendingStressPlast;
	}

	class layer_stresses
	{
		public Interval<Length> bendingStressBottom;
	}

	class limit_tessellation
	{
		public model_marks<limit_layers> maybeModel;
	}

	class limit_layers
	{
		public stress_band bendingStressBottom;
	}

	/// <summary>A layer's tensile and compressive stresses' ranges (none: it has none of that kind).</summary>
	class stress_band
	{
		public band_range tension, compression;
	}

	class band_range
	{
		public double? min, max;
	}

	class general_output
	{
		public extreme_values extremeValues = new extreme_values();
		public ixsavo.model.calculation.full_results input;
		public ixsavo.model.calculation.section_properties[] selectedMaterialList = new ixsavo.model.calculation.section_properties[0];
	}

	class extreme_values
	{
		public output_point globalOutputPoint;
	}

	/// <summary>A point of the output: its position along the beam (m).</summary>
	class output_point
	{
		public double position;
	}

	readonly struct plot_limits
	{
		readonly double min, max;
		public plot_limits(double min, double max) { this.min = min; this.max = max; }

		/// <summary>The limits as the diagram scales them: its axis (zero) within them.</summary>
		public (double min, double max) scaled() => (Math.Min(0, min), Math.Max(0, max));
	}

	class update_ratios
	{
		public layer_ratios stress;
	}

	class layer_ratios
	{
		public double bottomRatio;
	}

	class update_rulers
	{
		public ruler_span vertical;
	}

	/// <summary>Where a ruler spans (its ends).</summary>
	class ruler_span
	{
		public double from, to;
		/// <summary>
		/// The ends may be given in either order.
		/// </summary>
		public (double min, double max) minmax() => (Math.Min(from, to), Math.Max(from, to));
	}

	static class section_lists
	{
		/// <summary>The list's only item, else none (out).</summary>
		public static T onlyElseOut<T>(this T[] list) where T : class => list?.Length == 1 ? list[0] : null;
	}
}
