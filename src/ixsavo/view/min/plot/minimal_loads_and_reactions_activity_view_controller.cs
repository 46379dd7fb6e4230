/*
 * Holds one calculation's results and display settings and turns them into curves for the result
 * diagrams. Each diagram property pairs the beam's x positions with one result vector through
 * curve, then hands the curve to part; moment values are negated when flipMoment is set. The plot
 * properties and the indexer return the diagram's own plot when it has one, and only otherwise
 * build the curve for the quantity asked for. Curves are not cached, so every read that needs one
 * builds it again from the result vectors.
 */
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.view.controller;
using ixsavo.view.design;
using ixsavo.view.design.controller;
using ixsavo.view.my_model;
using ixsavo.view.plot;
using ixsavo.view.results.plots;
using ixsavo.view.results.tables;
using ixsavo.view.settings;
using ixsavo.view.theming;

using beamer.model.plot;
using beamer.model.render;

using jalrofen;
using jalrofen.drawing;
using jalrofen.exporting;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.view;
using jalrofen.view.dialogs;

using aldador;

using ixsavo.model.common;
using ixsavo.model.design.factored;
using ixsavo.model.design.loads;
using ixsavo.model.solver;

using asynchronous;

using UIKit;

namespace ixsavo.view.min.plot
{
	partial struct diagrams_update
	{
		public ixtaro.numerics.value_with_units beamLength { get; set; }

		public jalrofen.app.number_display_formatting notation { get; set; }

		public jalrofen.config.LightweightUserUnitsFacade userUnits { get; set; }

		public full_results results { get; set; }

		public horizontal_pointer_results? ruler { get; set; }

		public bool flipMoment { get; set; }

		/// <summary>The stresses along the beam (shear, top and bottom bending stress), in Pa.</summary>
		public ixsavo.model.plots.plots stressPlots { get; set; }

		/// <summary>Whether the diagram receiving the update is the one the user selected.</summary>
		public bool isSelected { get; set; }

		/// <summary>
		/// The same value as ruler under a second name.
		/// </summary>
		public horizontal_pointer_results? horizontal_pointer => ruler;

		public diagram_data shear => part(curve(results._plots.X, results._plots.Forces, ixtaro.numerics.UnitSemantic.force), nameof(shear));
		public diagram_data axial_tension => part(curve(results._plots.X, results._plots.ForcesX_positive, ixtaro.numerics.UnitSemantic.force), nameof(axial_tension));
		public diagram_data axial_comp => part(curve(results._plots.X, results._plots.ForcesX_negative, ixtaro.numerics.UnitSemantic.force), nameof(axial_comp));
		/// <summary>
		/// flipMoment passes a sign of -1, so a moment of 12 is drawn as -12.
		/// </summary>
		public diagram_data moment => part(curve(results._plots.X, results._plots.Moments, ixtaro.numerics.UnitSemantic.moment, flipMoment ? -1 : 1), nameof(moment));
		public diagram_data slope => part(curve(results._plots.X, results._plots.Thetas, ixtaro.numerics.UnitSemantic.angle), nameof(slope));
		public diagram_data deflection => part(curve(results._plots.X, results._plots.Deltas, ixtaro.numerics.UnitSemantic.deflection), nameof(deflection));
		public diagram_data deformation => part(curve(results._plots.X, results._plots.DeltasX, ixtaro.numerics.UnitSemantic.deflection), nameof(deformation));
		/// <summary>
		/// Shear stress comes from stressPlots rather than results, so it uses that object's own x
		/// positions.
		/// </summary>
		public diagram_data shear_stresses => part(curve(stressPlots.X, stressPlots.shearStress, ixtaro.numerics.UnitSemantic.pressure), "shear_stresses_for_diagram_key");

		public ixsavo.model.plots.plot_model shearPlots => diagram?.plot ?? shear.plot;
		public ixsavo.model.plots.plot_model tensilePlots => diagram?.plot ?? axial_tension.plot;
		public ixsavo.model.plots.plot_model compressionPlots => diagram?.plot ?? axial_comp.plot;
		public ixsavo.model.plots.plot_model momentPlots => diagram?.plot ?? moment.plot;
		public ixsavo.model.plots.plot_model strengthPlots => diagram?.plot ?? axial_comp.plot;
		public ixsavo.model.plots.plot_model deflectionPlots => diagram?.plot ?? deflection.plot;
		public ixsavo.model.plots.plot_model shearStressPlots => diagram?.plot ?? shear_stresses.plot;
		/// <summary>
		/// Goes through the indexer, so a diagram's own plot still takes precedence here.
		/// </summary>
		public ixsavo.model.plots.plot_model topBendingStressPlots => this[ResultsPages.topBendingStress];

		/// <summary>The curve a results page (and its diagram) shows, by the page's key; a diagram's own update holds its curve alone.</summary>
		public ixsavo.model.plots.plot_model this[string resultsPage] => diagram?.plot ?? resultsPage switch
		{
			ResultsPages.shear => shear.plot,
			ResultsPages.tensileForce => axial_tension.plot,
			ResultsPages.compressiveForce => axial_comp.plot,
			ResultsPages.moment => moment.plot,
			ResultsPages.slope => slope.plot,
			ResultsPages.deflection => deflection.plot,
			ResultsPages.axialDisplacement => deformation.plot,
			ResultsPages.axialForce => curve(results._plots.X, results._plots.ForcesX, ixtaro.numerics.UnitSemantic.force),
			ResultsPages.shearStress => shear_stresses.plot,
			ResultsPages.topBendingStress => curve(stressPlots.X, stressPlots.bendingStressTop, ixtaro.numerics.UnitSemantic.pressure),
			ResultsPages.bottomBendingStress => curve(stressPlots.X, stressPlots.bendingStressBottom, ixtaro.numerics.UnitSemantic.pressure),
			_ => throw new System.ArgumentException(resultsPage + " is not a results page"),
		};

		/// <summary>
		/// Copies as many points as the shorter vector holds and treats a null vector as empty. A
		/// 101-point x with a 100-point y gives 100 points, and a null y gives an empty curve.
		/// </summary>
		static ixsavo.model.plots.plot_model curve(ixtaro.numerics.NumericVector x, ixtaro.numerics.NumericVector y, string unitSemantic, double sign = 1)
		{
			var n = System.Math.Min(x?.Count ?? 0, y?.Count ?? 0);
			var (xs, ys) = (new ixtaro.numerics.NumericVector(n), new ixtaro.numerics.NumericVector(n));
			// Each y value is multiplied by sign and keeps its error reference; x values are
			// copied as they are.
			for (var i = 0; i < n; i++) (xs[i], ys[i]) = (x[i], new ixtaro.numerics.NumericValue(sign * y[i].value, y[i].errorReference));
			return new ixsavo.model.plots.plot_model { unitSemantic = unitSemantic, x = xs, y = ys, isPath = true };
		}
	}
}
