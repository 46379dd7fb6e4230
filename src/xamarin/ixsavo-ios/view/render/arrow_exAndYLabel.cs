using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.render
{
	/// <summary>A load's arrow with its label beside it: the arrow is drawn here, from origin, length long.</summary>
	static class arrow_exAndYLabel
	{
		public static void draw(IGraphics graphics, Pen pen, Vector origin, directional_arrow.Direction arrowDirection, double length)
		{
			var d = arrowDirection switch {
				directional_arrow.Direction.N => Vector.up, directional_arrow.Direction.S => Vector.down,
				directional_arrow.Direction.E => Vector.Right, _ => -Vector.Right,
			};
			var tip = origin + d * length;
			graphics.draw(new lineseg(origin, tip) { Pen = pen });
			var back = -d * System.Math.Min(6, length / 3);
			var side = back.rotateNinetyDegrees() * 0.5;
			graphics.draw(new polyline(tip + back + side, tip, tip + back - side) { Pen = pen });
		}
	}

	/// <summary>Drawing of a label's dashed line to the beam.</summary>
	static class renderer
	{
		public static class graphics_extensions
		{
			/// <summary>Strokes the box's left edge (the line from the label down to the beam) with the label pen's offsets.</summary>
			public static void stroke_localized_line(IGraphics graphics, Vector location, Vector size, ixsavo.view.beam.loads.label_pen p)
			{
				var x = location.x + size.x + p.yAxisXOffset;
				graphics.draw(new lineseg(new Vector(x, location.y + p.yAxisYOffset), new Vector(x, location.y + size.y + p.yAxisYOffset)) { Pen = p });
			}
		}
	}
}
