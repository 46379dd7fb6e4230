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
		double _leftColumnWidth = 8;
		ixtaro.drawing.structuredtext.StructuredText _symbol;
		System.String _caption;
		System.String _description;
		double _heightConstraint = 50;
		System.Nullable<double> _radius;

		public System.Double leftColumnWidth { set { this._leftColumnWidth = value; } }
		public ixtaro.drawing.structuredtext.StructuredText symbol { set { this._symbol = value; } }
		public System.String caption { set { this._caption = value; } }
		public System.String description { set { this._description = value; } }
		public double HeightConstraint { set { this._heightConstraint = value; } }
		protected virtual jalrofen.drawing.Font TitleFont { get { return new jalrofen.drawing.Font("ヒラギノ丸ゴ ProN W4", 18); } }
		jalrofen.drawing.Font SubtitleFont { get { return new jalrofen.drawing.Font("ヒラギノ丸ゴ ProN W4", 12); } }
		public System.Nullable<System.Double> radius { set { this._radius = value; } }

		public override void LayoutSubviews() { }

		protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g) { }

		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g) { }

		protected override void touchesEnded(jalrofen.view.touch_args args) { }

		public PropertyView() { }
	}
}
