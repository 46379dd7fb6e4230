/*
 * Shows one cross section through a ReadOnlyCrossSectionView child that fills it, and draws a row
 * of dimension labels on the child's layer. updateViewWithModel stores the section, rotation,
 * colour, notation, units and the section's bindings, then rasterizeModel pushes them into the
 * child; rotateShape and recycle change that state afterwards. The rotation is read from outside
 * to learn how the section is currently turned. create must run before any update, since each
 * update uses the child it builds.
 */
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
		jalrofen.core.config.theme _theme = jalrofen.core.config.theme.current;
		jalrofen.drawing.color? materialColor;
		System.Nullable<jalrofen.drawing.color> _labelBackground;
		jalrofen.app.number_display_formatting _notation = jalrofen.app.number_display_formatting.humanReadable;
		jalrofen.config.LightweightUserUnitsFacade _units = jalrofen.config.LightweightUserUnitsFacade.createDefaults();
		public int rotation { get { return this._rotation; } private set { this._rotation = value; } }
		public jalrofen.core.config.theme theme { get { return this._theme; } set { this._theme = value; } }
		public System.Nullable<jalrofen.drawing.color> labelBackground { set { this._labelBackground = value; } }

		/// <summary>What the diagram shows: the centroid, the axes through it (and their labels); what it lets the user do.</summary>
		public bool ShowCentroid, ShowAxesLabels, ShowAxesBase, CanSelectionExtendBeyondBounds, CanZoom, EnableTransparency;
		/// <summary>The height the diagram takes in a summary.</summary>
		public double fixedHeight = 240;

		public override void create()
		{
			base.create();
			// The child's layer callback draws the dimension labels over the section on every
			// redraw.
			addSubview(crossSectionView = new ixsavo.view.components.ReadOnlyCrossSectionView { HasDataToRender = true, InsetPercent = 0.25, layer = (g, x, y, w, h) => drawDimensionLabels(g) });
		}

		public override void wireEvents() { base.wireEvents(); }

		public override void unwireEvents() { base.unwireEvents(); }

		/// <summary>Shows the section turned by the degrees given (the current turn when none is), in the material's colour, its dimensions in the units.</summary>
		public void updateViewWithModel(beamer.model.crosssection.CrossSectionModel model, System.Nullable<System.Int32> degreesClockwise, System.String materialHint, jalrofen.app.number_display_formatting notation, jalrofen.config.LightweightUserUnitsFacade units)
		{
			this.model = model;
			// A null turn keeps the current rotation, so a refresh does not undo a turn made with
			// rotateShape.
			this.rotation = degreesClockwise ?? this._rotation;
			// Only whether a hint is present counts: any non-empty hint picks the theme's accent
			// colour, and its text is not read.
			this.materialColor = string.IsNullOrEmpty(materialHint) ? (jalrofen.drawing.color?)null : this._theme.accent;
			this._notation = notation;
			// Null units keep the units already held, which start as the defaults.
			this._units = units ?? this._units;
			// Bindings are derived once per model and reused by each label redraw.
			this.boundView = model == null ? null : beamer.model.crosssection.binding.CrossSectionBindings.of(model);
			this.rasterizeModel();
		}

		void rasterizeModel()
		{
			crossSectionView.userUnits = _units;
			crossSectionView.notation = _notation;
			crossSectionView.Diagram = model;
			// With no section the child's diagram is cleared and the sprite settings are left
			// alone.
			if (model == null) return;
			crossSectionView.BeamSprite.degreesClockwise = _rotation;
			// Axes are drawn when either flag is set.
			crossSectionView.BeamSprite.drawAxes = ShowAxesBase || ShowCentroid;
			// With transparency the front face is drawn at a quarter opacity; otherwise it is
			// opaque.
			crossSectionView.BeamSprite.stylesheet.FrontFaceFill = (materialColor ?? _theme.accent).withAlpha(EnableTransparency ? 0.25 : 1);
		}

		/// <summary>Each dimension of the section, as its binding names it, in a row along the bottom.</summary>
		void drawDimensionLabels(jalrofen.drawing.IGraphics g)
		{
			var bindings = model == null ? null : boundView?.getBindings();
			// Nothing is labelled without a section or without bindings.
			if (bindings == null) return;
			var settings = new beamer.common.render.label_settings { Font = new jalrofen.drawing.Font("Helvetica", 11), Foreground = _theme.foreground };
			for (var i = 0; i < bindings.Length; i++)
			{
				// Save and restore keep each label's translation from adding to the next one's.
				g.save();
				// Each label is centred in an equal slot 8 above the bottom: width 300 with 3
				// bindings centres them at 50, 150 and 250.
				g.translate((i + 0.5) * width / bindings.Length, height - 8);
				beamer.view.drawing.EngineeringDrawing.DrawLabel(g, $"{bindings[i].key} {bindings[i].getter(model).format(_units, _notation)}",
					jalrofen.vectors.Vector.zero, settings, new jalrofen.vectors.Vector(width / bindings.Length, 14));
				g.restore();
			}
		}

		public override void LayoutSubviews() { crossSectionView.frame = bounds; }

		void beamSpriteRotationAnimation(System.Double rotationTarget)
		{
			// The int cast happens before the modulo, so 270 plus 90 gives 0.
			rotation = (int)rotationTarget % 360;
			if (crossSectionView.BeamSprite != null) crossSectionView.BeamSprite.degreesClockwise = _rotation;
			crossSectionView.invalidate();
		}

		public void highlightSelectedColumn(System.Nullable<beamer.model.db.shape_property_key> aiscColumn)
		{
			// Passes the key on to the child and redraws it.
			crossSectionView.selectedColumn = aiscColumn;
			crossSectionView.invalidate();
		}

		/// <summary>Turns the section a quarter clockwise.</summary>
		public void rotateShape() { beamSpriteRotationAnimation(_rotation + 90); }

		/// <summary>The diagram is reused: it forgets its section.</summary>
		public void recycle()
		{
			// Model and bindings are dropped so the next redraw draws no labels, and the child is
			// cleared for reuse.
			model = null;
			boundView = null;
			crossSectionView?.clear();
		}

		public ShapeSummaryDiagramView() { shrinkableViewController = new jalrofen.view.ShrinkableViewController(); }
	}
}
