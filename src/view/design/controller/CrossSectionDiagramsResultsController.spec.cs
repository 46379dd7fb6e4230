using System.Linq;
using ixsavo.model.plots;
using ixsavo.limitchecks;
using ixsavo.model.limits;
using ixsavo.view.beam;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.plot;
using jalrofen.config;

namespace ixsavo.view.design.controller
{
	/// <summary>The cross-section diagrams' axes: the keys of the scripts that drive them and their extents.</summary>
	partial class CrossSectionDiagramsResultsController
	{
		public string autoXScriptKeyForActiveControl { get; set; }
		public string autoYScriptKeyForActiveControl { get; set; }
		public diagram_spec autoXDiagramSpec { get; set; }
		public diagram_spec autoYDiagramSpec { get; set; }

		/// <summary>The values an axis spans.</summary>
		public struct diagram_spec
		{
			public double minValue, maxValue;
		}

		/// <summary>The ruler's stress views show only when there are limits and ratios to check the stresses against.</summary>
		void checkPlotVectors(limit_plot_vectors? limitPlots, stress_ratios? stress)
		{
			foreach (var view in new[] { maxPosBendingStressView, maxNegBendingStressView, maxShearStressView })
				view.isHidden = limitPlots == null || stress == null;
		}

		/// <summary>The largest stress view draws the tangential (shear) and biaxial (normal) stress profiles over the section.</summary>
		void displaySizeDiagramViews(plot_model tangential, plot_model biaxial, max_internal_stress_vertical_plots max,
			BindableLabelController tangentialMarker, BindableLabelController biaxialMarker, DiagramsView view,
			LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation)
		{
			view.externalMaxStressVectorView.dynamicPlots = new[] { new PlotView { data = tangential }, new PlotView { data = biaxial } };
		}

		/// <summary>Without results the profiles' layers are hidden.</summary>
		static void reset_internal_stress_vertical_diagram(PlotView[] plots, DiagramsView view)
		{
			foreach (var plot in plots ?? new PlotView[0]) plot.isHidden = true;
		}
	}
}
