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

		/// <summary>The row's caption on the left, its value and unit on the right.</summary>
		public readonly PortableLabelView label = new PortableLabelView(), valueLabel = new PortableLabelView(), unitLabel = new PortableLabelView();
		public DetailsPropertyView view => this;

		/// <summary>Drops the symbol and description the row referred to.</summary>
		public void clearReferenceVariables() { symbol = null; description = null; }

		/// <summary>The value in the document's text colour, or in the error colour where the row has no value.</summary>
		public void colorsForDocumentMode_and_error() => valueLabel.textColor = string.IsNullOrEmpty(valueLabel.text) ? theme.error : theme.foreground;

		protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g) { }

		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
		{
			var font = TitleFont.scale(0.75);
			var y = (height + Font.measureStringToSize("M", font).y) / 2;
			g.drawText(label.text ?? "", font, new SolidBrush(label.textColor), new point(8, y));
			var value = (valueLabel.text ?? "") + " ";
			var unitWidth = Font.measureStringToSize(unitLabel.text ?? "", font).x;
			var valueWidth = Font.measureStringToSize(value, font).x;
			g.drawText(value, font, new SolidBrush(valueLabel.textColor), new point(width - 8 - unitWidth - valueWidth, y));
			g.drawText(unitLabel.text ?? "", font, new SolidBrush(unitLabel.textColor), new point(width - 8 - unitWidth, y));
		}
	}
}
