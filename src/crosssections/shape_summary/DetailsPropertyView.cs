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
		/// <summary>
		/// The small title is 16 and the normal one 20. Both are drawn at 75% when the labels are
		/// set.
		/// </summary>
		protected override jalrofen.drawing.Font TitleFont { get { return new jalrofen.drawing.Font("ヒラギノ角ゴ Pro W3", this._useSmallTitle ? 16 : 20); } }

		public DetailsPropertyView() { }

		/// <summary>The row's background, its top border, and a bar at its left when it is checked.</summary>
		protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g)
		{
			base.drawBackgroundHandler(g);
			if (this._drawTopBorder) g.drawLine(new jalrofen.drawing.point(0, 0), new jalrofen.drawing.point(width, 0), 1, theme.hairlineColor);
			// The checked bar is 3 wide and spans the full row height.
			if (this.isChecked) g.fill(new jalrofen.drawing.rectangle(0, 0, 3, height), theme.accent);
		}

		/// <summary>The row's caption on the left, its value and unit on the right (result pages set them).</summary>
		public readonly PortableLabelView label = new PortableLabelView(), valueLabel = new PortableLabelView(), unitLabel = new PortableLabelView();
		public DetailsPropertyView view => this;

		/// <summary>Drops the symbol and description the row referred to.</summary>
		public void clearReferenceVariables() { symbol = null; description = null; }

		/// <summary>The value in the document's text colour, or in the error colour where the row has no value.</summary>
		public void colorsForDocumentMode_and_error() => valueLabel.textColor = string.IsNullOrEmpty(valueLabel.text) ? theme.error : theme.foreground;

		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
		{
			// With neither label nor value text, the row draws like a PropertyView, as symbol,
			// caption and description.
			if (label.text == null && valueLabel.text == null) { base.drawForegroundHandler(g); return; }
			var font = TitleFont.scale(0.75);
			// The baseline is placed so a capital's height is centred: height 44 and an "M" 12
			// high give y 28.
			var y = (height + Font.measureStringToSize("M", font).y) / 2;
			g.drawText(label.text ?? "", font, new SolidBrush(label.textColor), new point(8, y));
			// The trailing space keeps the value from touching the unit.
			var value = (valueLabel.text ?? "") + " ";
			var unitWidth = Font.measureStringToSize(unitLabel.text ?? "", font).x;
			var valueWidth = Font.measureStringToSize(value, font).x;
			// Value and unit are right-aligned 8 from the edge, the value ending where the unit
			// begins: width 300, unit 20 and value 50 put the value at 222 and the unit at 272.
			g.drawText(value, font, new SolidBrush(valueLabel.textColor), new point(width - 8 - unitWidth - valueWidth, y));
			g.drawText(unitLabel.text ?? "", font, new SolidBrush(unitLabel.textColor), new point(width - 8 - unitWidth, y));
		}
	}
}
