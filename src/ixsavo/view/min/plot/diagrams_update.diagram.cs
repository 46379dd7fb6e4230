using ixsavo.model.calculation;
using ixsavo.model.plots;

namespace ixsavo.view.min.plot
{
	/// <summary>Each diagram's own part of an update, which it takes alone (its list view).</summary>
	partial struct diagrams_update
	{
		/// <summary>The update with another ruler, seen from other tabs.</summary>
		public diagrams_update(diagrams_update v, horizontal_pointer_results? ruler, plot_view tabs)
		{
			this = v;
			this.ruler = ruler;
			this.tabs = tabs;
		}

		/// <summary>The update's values (its results and curves), as the result pages' diagrams take them.</summary>
		public diagrams_update v => this;

		/// <summary>The view the diagrams are seen from (a beam's: its side).</summary>
		public plot_view tabs { get; set; }

		/// <summary>The one diagram this update is for (its curve, caption and key); none: the update holds every diagram's.</summary>
		public diagram_data diagram { get; set; }

		diagram_data part(plot_model plot, string key, string caption = null) =>
			new diagram_data { update = this, plot = plot, key = key, caption = caption };

		/// <summary>
		/// A stress diagram's part: the stresses about the axis at the first of the section's points that is given a key (its
		/// centre's shear stress, its axial stress, its top fibre's and its bottom fibre's bending stress), under that point's
		/// caption where one is given; its key is the axis, the index and the point's key.
		/// </summary>
		public diagram_data stress(string axis, string index,
			(string captionOverride, string pointKey) shear,
			(string captionOverride, string pointKey) axial,
			(string captionOverride, string pointKey) top,
			(string captionOverride, string pointKey) bottom)
		{
			var (point, stresses) = shear.pointKey != null ? (shear, stressPlots.shearStress)
				: axial.pointKey != null ? (axial, axialStresses(stressPlots.bendingStressTop, stressPlots.bendingStressBottom))
				: top.pointKey != null ? (top, stressPlots.bendingStressTop)
				: (bottom, stressPlots.bendingStressBottom);
			return part(curve(stressPlots.X, stresses, ixtaro.numerics.UnitSemantic.pressure), axis + index + point.pointKey, point.captionOverride);
		}

		/// <summary>The axial stresses N/A: the mean of the top and bottom fibres' N/A ∓ M/S (none without them).</summary>
		static ixtaro.numerics.NumericVector axialStresses(ixtaro.numerics.NumericVector top, ixtaro.numerics.NumericVector bottom)
		{
			if (top == null || bottom == null) return null;
			var axial = new ixtaro.numerics.NumericVector(top.Count);
			for (var i = 0; i < axial.Count; i++) axial[i] = new ixtaro.numerics.NumericValue((top[i].value + bottom[i].value) / 2, 0);
			return axial;
		}
	}

	/// <summary>The view a model's diagrams are seen from.</summary>
	enum plot_view { side, top }

	/// <summary>One diagram's part of an update: its curve, the caption it is shown under (none: its own) and its key.</summary>
	class diagram_data
	{
		public diagrams_update update;
		public plot_model plot;
		public string caption;
		public string key;

		/// <summary>The update as the diagram lists it: with this diagram's data alone.</summary>
		public diagrams_update toListView()
		{
			var own = update;
			own.diagram = this;
			return own;
		}
	}

	/// <summary>The pointer's points on the diagrams: where it stands, and whether the value there reached its limit.</summary>
	class diagram_point_collection
	{
		public horizontal_pointer_results? pointer;
		public limit_crossings limits_crossed;

		/// <summary>The collection as the diagrams list its lines: the pointer's ("pointer_x") at its place (none: no pointer).</summary>
		public diagram_list_view toListView() =>
			new diagram_list_view { lines = new[] { new diagram_list_line { lineId = "pointer_x", at = pointer?.positionAlongGraph_0_1 } } };
	}

	/// <summary>Whether the value at each of the pointer's points reached its limit (none: unknown, or no limit there).</summary>
	struct limit_crossings
	{
		readonly bool?[] crossed;
		public limit_crossings(params bool?[] crossed) { this.crossed = crossed; }

		public bool? this[int point] => point < (crossed?.Length ?? 0) ? crossed[point] : null;

		/// <summary>The first point whose crossing is known, or the first point.</summary>
		public int GetValueOrDefault() => System.Math.Max(0, System.Array.FindIndex(crossed ?? new bool?[0], c => c != null));
	}

	/// <summary>The lines drawn over a diagram, by id.</summary>
	class diagram_list_view
	{
		public diagram_list_line[] lines;
	}

	/// <summary>A line over a diagram: its id and where it stands along the beam (0..1; none: hidden).</summary>
	record diagram_list_line
	{
		public string lineId;
		public double? at;
	}

	static class diagram_overlays
	{
		/// <summary>The pointer's points on the diagrams: the value there reaches its limit from 99.5% of it on.</summary>
		public static diagram_point_collection makeOverlayDiagramPointCollection(this horizontal_pointer_results? pointer) =>
			new diagram_point_collection { pointer = pointer, limits_crossed = new limit_crossings(pointer?.limit_check_value is double ratio ? ratio >= 1.0 - 5e-3 : null) };

		/// <summary>Whether the limit is known to be reached.</summary>
		public static bool Maybe(this bool? crossed) => crossed == true;
	}
}
