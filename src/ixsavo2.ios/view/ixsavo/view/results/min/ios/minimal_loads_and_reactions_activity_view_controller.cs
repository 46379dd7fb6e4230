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
	struct diagrams_update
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

		public horizontal_pointer_results? horizontal_pointer => ruler;

		public ixsavo.model.plots.plot_model shear => curve(results._plots.X, results._plots.Forces, ixtaro.numerics.UnitSemantic.force);
		public ixsavo.model.plots.plot_model axial_tension => curve(results._plots.X, results._plots.ForcesX_positive, ixtaro.numerics.UnitSemantic.force);
		public ixsavo.model.plots.plot_model axial_comp => curve(results._plots.X, results._plots.ForcesX_negative, ixtaro.numerics.UnitSemantic.force);
		public ixsavo.model.plots.plot_model moment => curve(results._plots.X, results._plots.Moments, ixtaro.numerics.UnitSemantic.moment, flipMoment ? -1 : 1);
		public ixsavo.model.plots.plot_model slope => curve(results._plots.X, results._plots.Thetas, ixtaro.numerics.UnitSemantic.angle);
		public ixsavo.model.plots.plot_model deflection => curve(results._plots.X, results._plots.Deltas, ixtaro.numerics.UnitSemantic.deflection);
		public ixsavo.model.plots.plot_model deformation => curve(results._plots.X, results._plots.DeltasX, ixtaro.numerics.UnitSemantic.deflection);
		public ixsavo.model.plots.plot_model shear_stresses => curve(stressPlots.X, stressPlots.shearStress, ixtaro.numerics.UnitSemantic.pressure);

		public ixsavo.model.plots.plot_model shearPlots => shear;
		public ixsavo.model.plots.plot_model tensilePlots => axial_tension;
		public ixsavo.model.plots.plot_model compressionPlots => axial_comp;
		public ixsavo.model.plots.plot_model momentPlots => moment;
		public ixsavo.model.plots.plot_model strengthPlots => axial_comp;
		public ixsavo.model.plots.plot_model deflectionPlots => deflection;
		public ixsavo.model.plots.plot_model shearStressPlots => shear_stresses;
		public ixsavo.model.plots.plot_model topBendingStressPlots => this[ResultsPages.topBendingStress];

		/// <summary>The curve a results page (and its diagram) shows, by the page's key.</summary>
		public ixsavo.model.plots.plot_model this[string resultsPage] => resultsPage switch
		{
			ResultsPages.shear => shear,
			ResultsPages.tensileForce => axial_tension,
			ResultsPages.compressiveForce => axial_comp,
			ResultsPages.moment => moment,
			ResultsPages.slope => slope,
			ResultsPages.deflection => deflection,
			ResultsPages.axialDisplacement => deformation,
			ResultsPages.axialForce => curve(results._plots.X, results._plots.ForcesX, ixtaro.numerics.UnitSemantic.force),
			ResultsPages.shearStress => shear_stresses,
			ResultsPages.topBendingStress => curve(stressPlots.X, stressPlots.bendingStressTop, ixtaro.numerics.UnitSemantic.pressure),
			ResultsPages.bottomBendingStress => curve(stressPlots.X, stressPlots.bendingStressBottom, ixtaro.numerics.UnitSemantic.pressure),
			_ => throw new System.ArgumentException(resultsPage + " is not a results page"),
		};

		static ixsavo.model.plots.plot_model curve(ixtaro.numerics.NumericVector x, ixtaro.numerics.NumericVector y, string unitSemantic, double sign = 1)
		{
			var n = System.Math.Min(x?.Count ?? 0, y?.Count ?? 0);
			var (xs, ys) = (new ixtaro.numerics.NumericVector(n), new ixtaro.numerics.NumericVector(n));
			for (var i = 0; i < n; i++) (xs[i], ys[i]) = (x[i], new ixtaro.numerics.NumericValue(sign * y[i].value, y[i].errorReference));
			return new ixsavo.model.plots.plot_model { unitSemantic = unitSemantic, x = xs, y = ys, isPath = true };
		}
	}
}
