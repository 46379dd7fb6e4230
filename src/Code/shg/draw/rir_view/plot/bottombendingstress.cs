using ixtaro.numerics;
using ixtaro.units;
using ixsavo.view.min.diagrams;

namespace ixsavo.view.min.diagrams;

internal class BottomBendingStressDiagramHelper : DiagramViewHelper
{
	public override void style()
	{
		maxOrder = (dynamic_plot_magnitude?.magnitude_correction ?? 1) *
                max_bendingforce_plotmodel.order;
	}
	public override string resultsPageName =>
		results_view_keys.bottomBendingStress_diagram;

	protected override string caption
	{
		get
		{
			return maxOrder.Equals(va)
				? $"Bottom Faceplate Normal {results_view_keys.bending_stress_diagram} - [No load Applied]"
				: $"Bottom Faceplate Normal {results_view_keys.bending_stress_diagram}";
		}
	}

	protected override string subcaption =>
		"";

}
