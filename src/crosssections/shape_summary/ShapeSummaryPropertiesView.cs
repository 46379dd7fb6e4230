using System;
using Ceras.DataServices.Models.Search;
using CoreGraphics;
using beamer.crosssections;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.shape;
using beamer.model.shape.quantities;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.uidrawing;
using jalrofen.view;
using ixtaro.drawing.structuredtext;
using ixtaro.utilities;
using ixsavo.presenter.design.constants;
using ixsavo.view.components;

namespace ixsavo.view.crosssections.summary
{
	/**
	* This is the same as the right panel of the CrossSectionsView,
	* below the diagram, for displaying:
	* - designation name
	* - dimensions
	* - geometric properties
	*/
	class ShapeSummaryPropertiesView : jalrofen.view.PortableVerticalScrollView
	{
		readonly beamer.model.db.shape_property_key[] xGroup;
		readonly beamer.model.db.shape_property_key[] yGroup;
		readonly beamer.model.db.shape_property_key[] zGroup;

		private beamer.model.shape.ShapeInfo model;
		private jalrofen.app.number_display_formatting _notation;
		private jalrofen.config.LightweightUserUnitsFacade _units;
		jalrofen.view.APortableView backgroundView;

		DetailsPropertyView[] propertyViews;

		public double paddingTop;
		DetailsPropertyView inertiaXPropertyView;
		public DetailsPropertyView inertiaYPropertyView;

		PropertyView x1pv, x2pv;
		PropertyView y1pv, y2pv;
		PropertyView z1pv, z2pv;

		public System.Action<System.Nullable<beamer.model.db.shape_property_key>> ButtonSelectionHandler;

		private bool _enableSafeArea;
		private jalrofen.app.user_context _userContext;

		private jalrofen.app.number_display_formatting notation { set { this._notation = value; } }
		private jalrofen.config.LightweightUserUnitsFacade units { set { this._units = value; } }

		private jalrofen.core.config.theme theme { get { return null; } }

		jalrofen.view.IPortableView selectedRow;

		public bool enableSafeArea { set { this._enableSafeArea = value; } }
		public jalrofen.app.user_context userContext { set { this._userContext = value; } }

		public override void create() { }

		public override void style() { }

		public override void wireEvents() { }

		public override void unwireEvents() { }

		void unwirePropertyViews() { }

		public void receiveProps(beamer.model.shape.ShapeInfo maybeModel,
		                         System.Int32 rotation,
		                         jalrofen.app.number_display_formatting notation,
		                         jalrofen.config.LightweightUserUnitsFacade units) { }

		public void checkSelectedInertiaButton(int rotation) { }

		public virtual void refreshView() { }

		void removeCurrentPropertyViews() { }

		public override void LayoutSubviews() { }

		void paintBackgroundView(jalrofen.drawing.IGraphics g) { }

		void drawGrouper(jalrofen.drawing.IGraphics g, PropertyView a, PropertyView b, System.String label) { }

		void applyRowStyling() { }

		public ShapeSummaryPropertiesView() { }
	}
}
