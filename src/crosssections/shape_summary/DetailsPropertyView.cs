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
		public System.Boolean drawTopBorder { set { } }
		protected override jalrofen.drawing.Font TitleFont { get { return new jalrofen.drawing.Font("ヒラギノ角ゴ Pro W3", this._useSmallTitle ? 16 : 20); } }

		public DetailsPropertyView() { }

		protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g) { }

		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g) { }
	}
}
