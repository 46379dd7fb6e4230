/*
 * Draws a distributed-load glyph between two x positions: a polyline of peaks, drawn as battens,
 * with a base line under it. The instance draw turns a location and size into the two x ends and
 * calls the static draw. sign1 and sign2 set which way the peaks point and whether a middle peak
 * is added.
 */
using System;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.model;
using beamer.common.constants;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.beam;

namespace ixsavo.view.beam.icons
{
	/// <summary>	Icon for adding a distributed force load	</summary>
	class DistributedForceIcon : IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			var loc1 = Location.x;
			var loc2 = Location.x + Size.x;
			var y = Location.y;
			draw(g, loc1, loc2, y, Size, sign1, sign2, screenScale, basePen, screenLoadHeight, screenBeamHalfThickness);
		}

		public static void draw(IGraphics g, double Location1, double Location2, double y, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			//	If sign not set, assume positive, down.
			int s1 = (int)(sign1 ?? -1);
			// sign2 defaults to s1, so when both are null, s1 = s2 = -1. The int casts drop any
			// fractional part.
			int s2 = (int)(sign2 ?? s1);

			var x1 = Location1;
			var x2 = Location2;
			var xm = (Location1 + Location2) / 2;

			var addedHeight = ixsavo_constants.SCREEN_INITIAL_WIDTH;
			//	main triangle
			var arrowAy1 = y - s1 * screenBeamHalfThickness;
			// Peaks reach from y - s1*screenBeamHalfThickness to y - s1*SCREEN_INITIAL_WIDTH. Each
			// peak has three points and is two line widths wide.
			var arrowAy2 = y - s1 * addedHeight;
			var arrowA = new polyline(new Vector(x1, arrowAy1), new Vector(x1 + basePen.line_width, arrowAy2), new Vector(x1 + 2 * basePen.line_width, arrowAy1));
			// When the signs differ, a peak is added at the midpoint as well as at x2, so peaks
			// show at x1, the middle and x2. When they are equal, only the x2 peak is added.
			if (s1 != s2)
			{
				arrowA.add(new Vector(xm, arrowAy1), new Vector(xm + basePen.line_width, arrowAy2), new Vector(xm + 2 * basePen.line_width, arrowAy1), new Vector(x2 - 2 * basePen.line_width, arrowAy1), new Vector(x2 - basePen.line_width, arrowAy2), new Vector(x2, arrowAy1));
			}
			else
			{
				arrowA.add(new Vector(x2 - 2 * basePen.line_width, arrowAy1), new Vector(x2 - basePen.line_width, arrowAy2), new Vector(x2, arrowAy1));
			}

			new battens(arrowA, yFactor: Size.y / addedHeight)
			{
				// The batten count is |2(x2 - x1)/(1.3*screenScale)|, truncated: a span of 52 at
				// scale 20 gives 104/26 = 4.
				Pen = basePen.withLineWidths(1.1 * (screenLoadHeight - 2 * screenBeamHalfThickness)).withCaps(line_caps.lc_flat),
				Offset = new Vector((x2 - x1) * 2.25 / (x2 - x1 + 0.5 * screenScale) / 11.0, -1),
				count = (int)(Math.Abs(2 * (x2 - x1) / (screenScale * 1.3))),
				dy = null
			}.draw(g);

			//	base line
			var ay = y - s1 * screenBeamHalfThickness;
			// The base line lies at ay, the peaks' base height, and runs from x1 to x2.
			g.draw(new lineseg(new Vector(x1, ay), new Vector(x2, ay)) { Pen = basePen.withLineWidth((screenLoadHeight - 1 * screenBeamHalfThickness)).withCaps(line_caps.lc_flat) });
		}

	}
}
