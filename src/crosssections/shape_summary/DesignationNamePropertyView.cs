/*
 * A detail row that shows a designation as its caption and, when box text is set, draws that text
 * in bold inside a filled rounded box near the row's left edge, over the usual row drawing.
 */
using System;
using Foundation;
using UIKit;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.library.request;
using jalrofen.library.response;
using jalrofen.platform;
using jalrofen.uidrawing;
using jalrofen.utils;
using jalrofen.view;
using ixtaro.drawing;
using ixtaro.drawing.structuredtext;
using beamer.model.db;
using ixsavo.model.limitchecks;
using ixsavo.presenter.crosssections;
using ixsavo.presenter.crosssections.dataset;
using ixsavo.view.components;

namespace ixsavo.view.crosssections.summary
{
	class DesignationNamePropertyView : DetailsPropertyView
	{
		string _boxText;
		/// <summary>
		/// Until the setters change them, these defaults draw white text on a black box.
		/// </summary>
		jalrofen.drawing.color _boxColor = jalrofen.drawing.color.Black;
		jalrofen.drawing.color _boxForeground = jalrofen.drawing.color.White;
		/// <summary>
		/// When set, caps the box width; null leaves it uncapped.
		/// </summary>
		System.Nullable<double> _maxLeftColumnWidth;
		public System.String boxText { set { this._boxText = value; } }
		public jalrofen.drawing.color boxColor { set { this._boxColor = value; } }
		public jalrofen.drawing.color boxForeground { set { this._boxForeground = value; } }
		public System.Nullable<double> maxLeftColumnWidth { set { this._maxLeftColumnWidth = value; } }
		/// <summary>The names by system of units: the view shows the US customary one where there is one.</summary>
		public (string name, ixtaro.numerics.UnitFamily system)[] designationMap { set { this.caption = System.Array.Find(value, e => e.system == ixtaro.numerics.UnitFamily.BRITISH).name ?? (value.Length > 0 ? value[0].name : null); invalidate(); } }

		/// <summary>Shows the design's section or material by its designation.</summary>
		public void receiveProps(string designation) { this.caption = designation; invalidate(); }

		/// <summary>The name, and the box text in a box at the left column's end.</summary>
		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
		{
			base.drawForegroundHandler(g);
			// Without box text the row draws only as its base class does.
			if (this._boxText == null) return;
			var font = new jalrofen.drawing.Font("Helvetica-Bold", 12, jalrofen.drawing.Font.Weight.Bold);
			var size = g.string__size(this._boxText, font);
			// The box pads the text by 4 on each side and is centred vertically; text 30 wide with
			// a cap of 60 gives a box 38 wide, while text 70 wide is cut to 60.
			var box = new jalrofen.drawing.rectangle(4, (height - size.y) / 2 - 2, System.Math.Min(size.x + 8, this._maxLeftColumnWidth ?? double.MaxValue), size.y + 4);
			g.fill_round_rectangle(box, 3, this._boxColor);
			// The text starts 4 in from the box's left, with its baseline 2 above the box's
			// bottom.
			g.drawText(this._boxText, font, new jalrofen.drawing.SolidBrush(this._boxForeground), new jalrofen.drawing.point(box.x + 4, box.bottom - 2));
		}

		public DesignationNamePropertyView() { }
	}
}
