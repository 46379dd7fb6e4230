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
		jalrofen.drawing.color _boxColor = jalrofen.drawing.color.Black;
		jalrofen.drawing.color _boxForeground = jalrofen.drawing.color.White;
		System.Nullable<double> _maxLeftColumnWidth;
		public System.String boxText { set { } }
		public jalrofen.drawing.color boxColor { set { } }
		public jalrofen.drawing.color boxForeground { set { this._boxForeground = value; } }
		public System.Nullable<double> maxLeftColumnWidth { set { this._maxLeftColumnWidth = value; } }

		protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g) { }

		public DesignationNamePropertyView() { }
	}
}
