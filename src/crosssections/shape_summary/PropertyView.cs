/*
 * A button row that paints a rounded background, switched to the theme's highlight fill while
 * hovered. Over it go a structured-text symbol at the left, a caption starting at the left column
 * width, and a description right-aligned in the secondary text colour; each part is drawn only
 * when set.
 */
using System;
using jalrofen.drawing;
using jalrofen.uidrawing;
using jalrofen.view;
using ixtaro.drawing;
using ixtaro.drawing.structuredtext;

namespace ixsavo.view.crosssections.summary
{
	class PropertyView : jalrofen.view.PortableButton
	{
		/// <summary>
		/// The x where the caption starts; 8 unless set.
		/// </summary>
		double _leftColumnWidth = 8;
		ixtaro.drawing.structuredtext.StructuredText _symbol;
		System.String _caption;
		System.String _description;
		double _heightConstraint = 50;
		System.Nullable<double> _radius;

		public System.Double leftColumnWidth { set { this._leftColumnWidth = value; } }
		public ixtaro.drawing.structuredtext.StructuredText symbol { set { this._symbol = value; } }
		public System.String caption { get { return this._caption; } set { this._caption = value; } }
		public System.String description { get { return this._description; } set { this._description = value; } }
		public double HeightConstraint { set { this._heightConstraint = value; } }
		protected virtual jalrofen.drawing.Font TitleFont { get { return new jalrofen.drawing.Font("ヒラギノ丸ゴ ProN W4", 18); } }
		jalrofen.drawing.Font SubtitleFont { get { return new jalrofen.drawing.Font("ヒラギノ丸ゴ ProN W4", 12); } }
		public System.Nullable<System.Double> radius { set { this._radius = value; } }

		/// <summary>
		/// Layout only asks for a redraw, since every part is placed at draw time from the current
		/// size.
		/// </summary>
		public override void LayoutSubviews() { invalidate(); }

		/// <summary>
		/// With no radius set the corners are square.
		/// </summary>
		protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g) { g.fill_round_rectangle(bounds, this._radius ?? 0, hover ? theme.highlight_fill : Background); }

		/// <summary>The symbol in the left column, the caption after it, the description at the right.</summary>
		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
		{
			// The symbol is anchored at its left and vertical middle, 4 in from the edge.
			if (this._symbol != null) g.stext(this._symbol, 4, height / 2, (0, 0.5));
			var brush = new jalrofen.drawing.SolidBrush(theme.foreground);
			// The caption's baseline is placed at (height + text height) / 2, so in a 50-high row,
			// text 20 high sits on y 35.
			if (this._caption != null)
				g.drawText(this._caption, TitleFont, brush, new jalrofen.drawing.point(this._leftColumnWidth, (height + g.string__size(this._caption, TitleFont).y) / 2));
			if (this._description != null)
			{
				var size = g.string__size(this._description, SubtitleFont);
				// Right-aligned with an 8 margin: text 60 wide in a row 300 wide starts at x 232.
				g.drawText(this._description, SubtitleFont, new jalrofen.drawing.SolidBrush(theme.secondary_text_color), new jalrofen.drawing.point(width - size.x - 8, (height + size.y) / 2));
			}
		}

		protected override void touchesEnded(jalrofen.view.touch_args args) { base.touchesEnded(args); }

		public PropertyView() { }
	}
}
