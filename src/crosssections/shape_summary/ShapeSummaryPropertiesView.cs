/*
 * Lists one shape in a vertical scroll view. A designation row comes first, then a detail row for
 * each direct property whose source value carries units, formatted in the user's units and
 * notation. Every change of shape or props rebuilds the rows from scratch through refreshView. The
 * rows are stacked 44 high over a background view that draws a labelled bracket beside each group
 * of x-x, y-y and torsion properties present. Tapping a row highlights it and reports its property
 * key through ButtonSelectionHandler, and the stored rotation decides which inertia row shows as
 * checked.
 */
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
		/// <summary>
		/// Fixed in the constructor; a group's bracket spans from the first to the last of its keys
		/// that has a row.
		/// </summary>
		readonly beamer.model.db.shape_property_key[] xGroup;
		readonly beamer.model.db.shape_property_key[] yGroup;
		readonly beamer.model.db.shape_property_key[] zGroup;

		private beamer.model.shape.ShapeInfo model;
		private jalrofen.app.number_display_formatting _notation;
		private jalrofen.config.LightweightUserUnitsFacade _units;
		jalrofen.view.APortableView backgroundView;

		/// <summary>
		/// Null until the first refresh with a shape, which every loop over it allows for.
		/// </summary>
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

		private jalrofen.core.config.theme theme { get { return base.theme; } }

		jalrofen.view.IPortableView selectedRow;
		/// <summary>
		/// Kept from receiveProps so each rebuild checks the inertia row that matches the shown
		/// turn.
		/// </summary>
		int _rotation;

		public bool enableSafeArea { set { this._enableSafeArea = value; } }
		public jalrofen.app.user_context userContext { set { this._userContext = value; } }
		/// <summary>The shape listed; setting it lists it anew.</summary>
		public beamer.model.shape.ShapeInfo latestModel { set { this.model = value; this.refreshView(); } }

		public override void create()
		{
			// Added in create, before any property row is added.
			addSubview(backgroundView = new jalrofen.view.APortableView { layer = (g, x, y, w, h) => paintBackgroundView(g) });
		}

		public override void style()
		{
			// A theme with no background keeps the current one.
			Background = theme.background ?? Background;
			foreach (var view in propertyViews ?? new DetailsPropertyView[0]) view.style();
			applyRowStyling();
		}

		public override void wireEvents()
		{
			base.wireEvents();
			foreach (var view in propertyViews ?? new DetailsPropertyView[0]) view.onClick = onRowClicked;
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
			unwirePropertyViews();
		}

		void unwirePropertyViews()
		{
			foreach (var view in propertyViews ?? new DetailsPropertyView[0]) view.onClick = null;
		}

		/// <summary>A tapped row is selected; the handler is told which property it shows.</summary>
		void onRowClicked(jalrofen.view.IPortableView row)
		{
			selectedRow = row;
			// Every row in the list is a DetailsPropertyView, so the cast holds for any row wired
			// here.
			ButtonSelectionHandler?.Invoke(((DetailsPropertyView)row).propertyKey);
			applyRowStyling();
		}

		public void receiveProps(beamer.model.shape.ShapeInfo maybeModel,
		                         System.Int32 rotation,
		                         jalrofen.app.number_display_formatting notation,
		                         jalrofen.config.LightweightUserUnitsFacade units)
		{
			this.model = maybeModel;
			this._rotation = rotation;
			this.notation = notation;
			this.units = units;
			refreshView();
		}

		/// <summary>The strong axis' inertia is checked while the shape stands upright (or upside down), the weak one's while it lies.</summary>
		public void checkSelectedInertiaButton(int rotation)
		{
			// Turns of 0 and 180 check the x row, and turns of 90 and 270 check the y row; an
			// absent row is skipped.
			if (inertiaXPropertyView != null) inertiaXPropertyView.isChecked = rotation % 180 == 0;
			if (inertiaYPropertyView != null) inertiaYPropertyView.isChecked = rotation % 180 != 0;
		}

		/// <summary>Lists the shape: its designation, then each number its table gives, in the user's units and notation.</summary>
		public virtual void refreshView()
		{
			// Old rows are unwired and removed first, so a null model leaves the list empty.
			removeCurrentPropertyViews();
			if (model == null) return;
			// Default units stand in while none have been received.
			var units = this._units ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults();
			var rows = new System.Collections.Generic.List<DetailsPropertyView>
			{
				new DesignationNamePropertyView { caption = model.designationId, boxText = model.sectionType, description = beamer.model.shape.shape_listing_texts.colloquial_text_for(model.contents), leftColumnWidth = 60 },
			};
			foreach (var (key, _) in model.DirectPropertyValuePairs)
			{
				// Properties without a value with units get no row.
				if (!(model.sourceData.value(key) is ixtaro.numerics.value_with_units value)) continue;
				// When the key names no enum member, propertyKey keeps the enum's default value;
				// the parse result is not checked.
				System.Enum.TryParse<beamer.model.db.shape_property_key>(key, out var propertyKey);
				rows.Add(new DetailsPropertyView { propertyKey = propertyKey, caption = key, description = value.format(units, this._notation), drawTopBorder = true });
			}
			propertyViews = rows.ToArray();
			// A row matches only when its key parsed and its caption is that key's own name; the
			// result is null when no row matches.
			DetailsPropertyView row(beamer.model.db.shape_property_key key) => System.Array.Find(propertyViews, v => v.propertyKey == key && v.caption == key.ToString());
			inertiaXPropertyView = row(beamer.model.db.shape_property_key.inertia_xx);
			inertiaYPropertyView = row(beamer.model.db.shape_property_key.inertia_yy);
			(PropertyView, PropertyView) group(beamer.model.db.shape_property_key[] keys)
			{
				// Keys without a row are dropped, so if x-x has only inertia_xx and
				// radius_of_gyration_xx rows, the bracket runs from the first to the second; a
				// group with no rows gets no bracket.
				var found = System.Array.FindAll(System.Array.ConvertAll(keys, row), v => v != null);
				return found.Length == 0 ? (null, null) : (found[0], found[found.Length - 1]);
			}
			(x1pv, x2pv) = group(xGroup);
			(y1pv, y2pv) = group(yGroup);
			(z1pv, z2pv) = group(zGroup);
			foreach (var view in propertyViews)
			{
				addSubview(view);
				// Clicks are wired here too, since rows built after wireEvents would otherwise
				// have no handler.
				view.onClick = onRowClicked;
			}
			// Re-applies the check for the stored rotation to the new rows.
			checkSelectedInertiaButton(_rotation);
			applyRowStyling();
			relayout();
		}

		void removeCurrentPropertyViews()
		{
			unwirePropertyViews();
			foreach (var view in propertyViews ?? new DetailsPropertyView[0]) removeSubview(view);
			propertyViews = null;
			// References into the old rows are cleared so no stale row is bracketed, checked or
			// highlighted.
			inertiaXPropertyView = inertiaYPropertyView = null;
			x1pv = x2pv = y1pv = y2pv = z1pv = z2pv = null;
			selectedRow = null;
		}

		public override void LayoutSubviews()
		{
			// Rows are 44 high from paddingTop down: five rows under a padding of 10 end at 230,
			// plus the bottom safe-area inset when enabled. The background and the scrollable
			// content take that height.
			const double rowHeight = 44;
			var y = paddingTop;
			foreach (var view in propertyViews ?? new DetailsPropertyView[0])
			{
				view.frame = new jalrofen.drawing.rectangle(0, y, width, rowHeight);
				y += rowHeight;
			}
			if (this._enableSafeArea) y += jalrofen.app.Platform.Current.UIFramework.screenSafeAreaInsets.bottom;
			backgroundView.frame = new jalrofen.drawing.rectangle(0, 0, width, y);
			contentSize = new jalrofen.vectors.Vector(width, y);
		}

		void paintBackgroundView(jalrofen.drawing.IGraphics g)
		{
			drawGrouper(g, x1pv, x2pv, "x-x");
			drawGrouper(g, y1pv, y2pv, "y-y");
			drawGrouper(g, z1pv, z2pv, "torsion");
		}

		/// <summary>A bracket along the left edge from row a to row b, with its label.</summary>
		void drawGrouper(jalrofen.drawing.IGraphics g, PropertyView a, PropertyView b, System.String label)
		{
			if (a == null || b == null) return;
			g.drawLine(new jalrofen.drawing.point(2, a.top + 4), new jalrofen.drawing.point(2, b.top + b.height - 4), 2, theme.accent);
			g.drawText(label, new jalrofen.drawing.Font("Helvetica", 9), new jalrofen.drawing.SolidBrush(theme.accent), new jalrofen.drawing.point(4, a.top + 10));
		}

		void applyRowStyling()
		{
			foreach (var view in propertyViews ?? new DetailsPropertyView[0])
			{
				// Only the selected row gets the highlight fill; the others take the theme
				// background, or white when there is none.
				view.Background = view == selectedRow ? theme.highlight_fill : (theme.background ?? jalrofen.drawing.color.white);
				view.invalidate();
			}
		}

		public ShapeSummaryPropertiesView()
		{
			xGroup = new[] { beamer.model.db.shape_property_key.inertia_xx, beamer.model.db.shape_property_key.elastic_section_modulus_xx, beamer.model.db.shape_property_key.plastic_section_modulus_xx, beamer.model.db.shape_property_key.radius_of_gyration_xx };
			yGroup = new[] { beamer.model.db.shape_property_key.inertia_yy, beamer.model.db.shape_property_key.elastic_section_modulus_yy, beamer.model.db.shape_property_key.plastic_section_modulus_yy, beamer.model.db.shape_property_key.radius_of_gyration_yy };
			zGroup = new[] { beamer.model.db.shape_property_key.torsional_constant, beamer.model.db.shape_property_key.warping_constant };
		}
	}
}
