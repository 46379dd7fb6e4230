using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;

namespace ixsavo.view.beam {
	/// <summary>Drawing shared by the labels that show the point of the load they belong to while it is touched.</summary>
	internal static class ShowPointOnLoadWhenTouchedMixin {
		/// <summary>Draws the editing cursor in the label at cursor.x (a bar cursorSize wide, hidden when displayState is off) and
		/// returns the screen span the label takes with it: the label bevelled by viewHoleBevel, the cursor by cursorHoleBevel.</summary>
		public static SetScreenBoundariesOnLabelResult drawLabelCursor(IGraphics g, label_render_info layout, Pen pen, Vector cursor, Vector cursorSize, Vector? precursor,
			bool displayState, Vector viewHoleBevel, Vector cursorHoleBevel, bool drawPlaceHoldersForInvalidValues) {
			var x = layout.anchor.x + cursor.x;
			var top = layout.anchor.y + cursor.y;
			var height = layout.settings.Font?.size ?? 12;
			if (displayState) g.drawLine(new point(x, top), new point(x, top + height), cursorSize.x, pen.color);
			if (drawPlaceHoldersForInvalidValues) g.drawLine(new point(x - cursorHoleBevel.x, top + height), new point(x + cursorHoleBevel.x, top + height), 1, pen.color);
			return new SetScreenBoundariesOnLabelResult(true, new Vector(cursorSize.x + cursorHoleBevel.x, 0)) {
				LeftScreenBoundary = layout.anchor.x + viewHoleBevel.x, RightScreenBoundary = x + cursorSize.x - viewHoleBevel.x,
			};
		}

		/// <summary>Draws the cursor after the label's text, widthAfterCursor before its right end.</summary>
		public static SetScreenBoundariesOnLabelResult drawRightLabelCursor(IGraphics g, label_render_info layout, double widthAfterCursor, Vector clickCheck, Vector cursorWidth, Vector? precursor, Pen pen) {
			var right = layout.anchor.x + layout.measureWidth(g);
			var x = right - widthAfterCursor;
			var top = layout.anchor.y + clickCheck.y;
			g.drawLine(new point(x, top), new point(x, top - cursorWidth.y), cursorWidth.x, pen.color);
			return new SetScreenBoundariesOnLabelResult(true, new Vector(cursorWidth.x, 0)) { LeftScreenBoundary = layout.anchor.x + clickCheck.x, RightScreenBoundary = right - clickCheck.x };
		}
	}
}
