using beamer.common.render;
using jalrofen.config;
using jalrofen.drawing;
using ixtaro.common;
using ixtaro.drawing.structuredtext;
using ixtaro.numerics;
using ixtaro.strings;
using ixtaro.units;
using ixtaro.units.measurements;
using ixsavo.config;
using ixsavo.service.units;
using ixsavo.view.beam;
using ixsavo.view.design.diagrams;
using shg;
using shg.structuredtext_beamer;
using ixtaro.app;
using ixsavo.view.min.plot;

namespace ixsavo.view.min.plot;

internal abstract class VerticalPlotHelper
{
protected  PlotViewGroupHelper group;
#region design
#region 		style
public void style()
{
}
#endregion
#endregion
internal void _paint(IGraphics g, rectangle _frame)
{
	// slightly reduce length for proper render.
	var length = ((8.0m)/fem_model.total_length.as_scalar())-
	                0.0001m;
	// display wall start on left
	int shift = 0;
	// display wall ending on right
	if(ConsoleApp.activePageName == diagram_keys.axial_force_diagram ||
		ConsoleApp.activePageName == diagram_keys.axial_displacement_diagram)
	{
		
		shift = fem_model.nodes[
$"{member_keys.wall},{member_keys.wall_top}"]-1; // node not available in diagram
	}else
	{
		shift = 1- fem_model.nodes[
	$"{member_keys.wall},{member_keys.wall_top}"]; // node not available in diagram
	}

	for (int n = 1; n <= DisplayProfile.forceScale; ++n)
	{
		// rendering an elastic wall, that contracts with tension and
		//   extends with compressive forces.
		var contraction =group.plotLine.normalizedData[0] * 0.075m*(n-1); // 0.075 fixed value
		//   wall is rendered in 8 sections for fitting walls of 5 meters in length perfectly with no
		//   extra gaps left out.
			
		rectangle wallFace = new rectangle(0 + (n-1 * contraction), (n*length)+length*shift, 00-contraction-0.04m, length+0.04m);
		
		g.guard(() =>
		{
			// draw elastic wall shape for 3 main plots, 
			//   avoid drawing wall for elastic curve, which already
			//   communicates these features with its own visual language.
			if(ConsoleApp.activePageName == diagram_keys.axial_displacement_diagram ||
			   ConsoleApp.activePageName == diagram_keys.axial_force_diagram ||
			   ConsoleApp.activePageName == diagram_keys.bottom_bending_stress_diagram ||
			   ConsoleApp.activePageName == diagram_keys.top_bending_stress_diagram)
				g.fill(wallFace, Brushes.GhostWhite);

			// sse comment above
			if(ConsoleApp.activePageName == diagram_keys.axial_displacement_diagram ||
			   ConsoleApp.activePageName == diagram_keys.axial_force_diagram ||
			   ConsoleApp.activePageName == diagram_keys.bottom_bending_stress_diagram 
			  || ConsoleApp.activePageName == diagram_keys.top_bending_stress_diagram
			  )
				g.draw(wallFace, group.defaultLineSettings.linePen);

			
		});
	}
	
}
}
