using System;
using CoreAnimation;
using CoreGraphics;
using beamer.crosssections;
using beamer.model.crosssection;
using beamer.model.crosssection.binding;
using beamer.model.db;
using beamer.model.limitchecks;
using beamer.model.shapes;
using delayed_clock;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.uidrawing;
using jalrofen.utils;
using jalrofen.view;
using ixtaro.drawing;
using ixtaro.drawing.structuredtext;
using ixsavo.view.components;
using jalrofen.utils.transition;
using beamer.model.beam_diagram;
using delayed;

namespace ixsavo.view.crosssections.summary
{
	class ShapeSummaryDiagramView : PortableGroupView
	{
		public ixsavo.view.components.ReadOnlyCrossSectionView crossSectionView;
		int _rotation;
		public readonly jalrofen.view.ShrinkableViewController shrinkableViewController;
		public System.Func<System.Boolean> viewTappedAction;
		beamer.model.crosssection.CrossSectionModel model;
		beamer.model.crosssection.binding.ICrossSectionBindings boundView;
		readonly jalrofen.core.config.theme _theme;
		jalrofen.drawing.color? materialColor;
		System.Nullable<jalrofen.drawing.color> _labelBackground;
		int rotation { set { this._rotation = value; } }
		jalrofen.core.config.theme theme { get { return this._theme; } }
		public System.Nullable<jalrofen.drawing.color> labelBackground { set { this._labelBackground = value; } }

		public override void create() { base.create(); }

		public override void wireEvents() { }

		public override void unwireEvents() { }

		public void updateViewWithModel(beamer.model.crosssection.CrossSectionModel model, System.Nullable<System.Int32> degreesClockwise, System.String materialHint, jalrofen.app.number_display_formatting notation, jalrofen.config.LightweightUserUnitsFacade units) { }

		void rasterizeModel() { }

		public override void LayoutSubviews() { }

		void beamSpriteRotationAnimation(System.Double rotationTarget) { }

		public void highlightSelectedColumn(System.Nullable<beamer.model.db.shape_property_key> aiscColumn) { }

		public void rotateShape() { }

		public ShapeSummaryDiagramView() { }
	}
}
