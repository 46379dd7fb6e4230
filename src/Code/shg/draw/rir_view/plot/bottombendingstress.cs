/*
 * Configures the bottom bending stress diagram, whose caption notes when no load is applied.
 */
using ixtaro.numerics;
using ixtaro.units;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;

namespace ixsavo.view.min.diagrams;

internal class BottomBendingStressDiagramHelper : DiagramViewHelper
{
	/// <summary>The largest bottom-fibre stress of the curve shown (none: no load).</summary>
	double maxOrder => System.Math.Max(System.Math.Abs(group.plotLine.data.min), System.Math.Abs(group.plotLine.data.max));

	public override void style()
	{
		// Uses the default style rather than the base class style.
		getDefaultStyle();
	}
	public override string resultsPageName =>
		ResultsPages.bottomBendingStress;

	protected override string caption
	{
		get
		{
			// maxOrder is exactly zero only when both the data min and max are zero, and in that
			// case "[No load Applied]" is appended.
			return maxOrder.Equals(0.0)
				? $"Bottom Faceplate Normal Bending Stress - [No load Applied]"
				: $"Bottom Faceplate Normal Bending Stress";
		}
	}

	protected override string subcaption =>
		"";

}
