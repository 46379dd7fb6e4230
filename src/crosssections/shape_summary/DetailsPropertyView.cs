using System;
using beamer.model.db;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.summary
{
	class DetailsPropertyView : PropertyView
	{
		public beamer.model.db.shape_property_key propertyKey;
		public bool IsBold;
		public bool StyleAsClickable;
		public System.Boolean isChecked = false;
		bool _useSmallTitle;
		public System.Boolean drawTopBorder { set { this._drawTopBorder = value; } }
		bool _drawTopBorder;
		protected override jalrofen.drawing.Font TitleFont { get { return new jalrofen.drawing.Font("ヒラギノ角ゴ Pro W3", this._useSmallTitle ? 16 : 20); } }

		public DetailsPropertyView() { }

		/// <summary>The row's background, its top border, and a bar at its left when it is checked.</summary>
		protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g)
		{
			base.drawBackgroundHandler(g);
			if (this._drawTopBorder) g.drawLine(new jalrofen.drawing.point(0, 0), new jalrofen.drawing.point(width, 0), 1, theme.hairlineColor);
			if (this.isChecked) g.fill(new jalrofen.drawing.rectangle(0, 0, 3, height), theme.accent);
		}

		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g) { base.drawForegroundHandler(g); }
	}
}
