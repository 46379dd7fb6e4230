using System;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;

namespace ixsavo.view.render
{
	/// <summary>The arrow a load's label shows the load's direction with, written as text after the label.</summary>
	class directional_arrow
	{
		public enum Type { invisible, visible }
		public enum Direction { N, E, S, W }

		public readonly text_settings settings;
		public directional_arrow(text_settings settings) { this.settings = settings; }

		/// <summary>The arrow's size; drawn at the badge unless invisible (then only measured).</summary>
		public Vector draw(Vector badgeLocation, Vector badgeSize, Type type, IG graphics)
		{
			// Measured before drawing, so an invisible arrow still reports its size for layout.
			var size = Font.measureStringToSize(settings.text, settings.font);
			// This draws on graphics.bitmap(), not on graphics itself.
			if (type == Type.visible) settings.renderStringIn(badgeLocation, badgeSize, graphics.bitmap());
			return size;
		}

		/// <summary>Draws the arrow in the label's box, with the pen adjustment the label asks for.</summary>
		public void drawIn(IGraphics graphics, label_settings settings, Vector location, Vector size, ixsavo.view.beam.loads.label_render_type type, Action do_adjust_pen)
		{
			// The pen is adjusted before the text is rendered, so the text takes the adjustment.
			do_adjust_pen?.Invoke();
			this.settings.advancingOrigin(render_as_input: type == ixsavo.view.beam.loads.label_render_type.input).renderStringIn(location, size, graphics);
		}
	}
}
