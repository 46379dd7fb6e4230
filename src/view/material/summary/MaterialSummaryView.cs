/*
 * A detail panel for one material row, with a Close toolbar, the scrolling property list and a
 * Select button. receiveProps keeps the row and turns its database record into a material model,
 * filling in the modulus, shear modulus and density for steel when they are missing. It then
 * pushes the result into the content view. Close and Select call back to the owner, and Select
 * passes the stored row. When embedded, the Select button is hidden and the list runs to the
 * bottom.
 */
using System;

using beamer.model.material;
using jalrofen.boot;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixtaro.numerics;
using ixsavo.model.material;
using ixsavo.view.design;
using ixsavo.view;
using ixsavo.view.crosssections.summary;

using jalrofen.app;
using jalrofen.collection;
using ixsavo.config;
using ixsavo.development;
using ixsavo.view.components;
using ixsavo.view.crosssections;

namespace ixsavo.view.material.summary
{
	/*  MaterialSummaryView
	-----------------------------------------------------------------------------*/

	internal class MaterialSummaryView : APortableView
	{
		private SimpleNavigationTopToolbar toolbar;
		private MaterialContentView scrollView;
		private MenuButton selectButton;

		public MaterialLibraryController? controller { set { _controller = value; } }

		public Action? onCloseClick { set { _onCloseClick = value; } }
		public Action<material_list_view_row>? onSelectClick { set { _onSelectClick = value; } }

		public bool embedded { set { _embedded = value; } }

		/// <summary>
		/// The Select button is styled with the light variant of the current theme.
		/// </summary>
		private theme selectButtonTheme => theme.light;

		public override void create()
		{
			add(toolbar = new SimpleNavigationTopToolbar { enableBackButton = true, backButtonCaptionOverride = "Close" },
				scrollView = new MaterialContentView(),
				selectButton = new MenuButton { Caption = "Select", centered = true });
		}

		public override void style()
		{
			Background = theme.background ?? Background;
			toolbar.style();
			selectButton.style(selectButtonTheme, jalrofen.config.stylesheet.Default);
		}

		public override void wireEvents()
		{
			base.wireEvents();
			toolbar.onGoBack = () => _onCloseClick?.Invoke();
			// Select does nothing until receiveProps has stored a row.
			selectButton.onClick = _ => { if (model is material_list_view_row row) _onSelectClick?.Invoke(row); };
			toolbar.wireEvents();
			selectButton.wireEvents();
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
			toolbar.onGoBack = null;
			selectButton.onClick = null;
			toolbar.unwireEvents();
			selectButton.unwireEvents();
		}

		public override void LayoutSubviews()
		{
			// Example: at height 600 the button spans 548 to 592, and the list runs from 44 to
			// 540, a height of 496. When embedded the list runs from 44 to 600, a height of 556.
			toolbar.frame = bounds.withHeight(44);
			selectButton.frame = new rectangle(8, height - 52, width - 16, 44);
			// Set on every layout, so changing embedded takes effect at the next relayout.
			selectButton.hidden = _embedded;
			scrollView.frame = new rectangle(0, 44, width, Math.Max(0, (_embedded ? height : selectButton.frame.top - 8) - 44));
		}

		/*	receiveProps
		-----------------------------------------------------------------------*/

		private MaterialLibraryController? _controller;

		private Action? _onCloseClick;
		private Action<material_list_view_row>? _onSelectClick;

		private bool _embedded;

		private material_list_view_row? model;

		public void receiveProps(material_list_view_row row)
		{
			model = row;
			reapplyProps(row);
		}

		/// <summary>
		/// Shows the row's material: moduli, density and strengths in the record's unit system (Pa or psi, kg/m³).
		/// Steel takes the standard modulus (29000 ksi, 200 GPa), its shear modulus at a Poisson's ratio of 0.3, and its standard density.
		/// </summary>
		private void reapplyProps(material_list_view_row row)
		{
			var record = row.record;
			// An AISC record puts every stress in psi; any other unit system uses Pa.
			var aisc = record.unit_system == "AISC";
			var steel = MaterialListView.categoryOf(record) == material_category_filter.steel;
			var pressure = aisc ? PressureUnits.Psi.key : PressureUnits.Pa.key;
			value_with_units stress(double value) => value_with_units.fromDouble(value, pressure);
			// The record's own modulus wins. Non-steel without one gets no modulus, so its row is
			// hidden.
			var e = record.E ?? (steel ? (aisc ? 29e6 : 200e9) : (double?)null);
			var density = record.density ?? (steel ? material_db_record.__default_steel_density_SI : (double?)null);
			var material = new ixsavo.model.design.material_model
			{
				elasticModulus = e is double E ? stress(E) : default,
				shearModulus = steel && e is double Es ? stress(Es / (2 * (1 + 0.3))) : (value_with_units?)null,
				weightDensity = density is double d ? value_with_units.fromDouble(d, MassVolumeDensityUnits.KilogramsPerCubicMeter.key) : default,
				yieldStrength = record.yield > 0 ? stress(record.yield) : (value_with_units?)null,
				minimumTensileStrength = record.ultimate > 0 ? stress(record.ultimate) : (value_with_units?)null,
				bendingStrength = record.extremeFiberStress,
				negativeBendingStrength = record.extremeFiberStressNegative,
				shearStrength = record.ultimateStrengthShear,
			};
			// The content view gets an empty strength lookup, the default user units and
			// human-readable formatting.
			scrollView.receiveProps((record, new material_strength_lookup(), material), LightweightUserUnitsFacade.createDefaults(), number_display_formatting.humanReadable);
			// Relayout follows so the panel resizes its children after the content changes.
			relayout();
		}

		/*	reapplyProps
		-----------------------------------------------------------------------*/

		public void reapplyProps()
		{
			// Rebuilds from the stored row and does nothing before the first receiveProps.
			if (model is material_list_view_row row) reapplyProps(row);
		}
	}
}
