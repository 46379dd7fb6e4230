/*
 * Base for every load and support view: it holds label controllers, result labels, pens and a pair
 * of layout states. bindToController ties the view to a beam view and a controller and copies the
 * beam view's sizes. Subclasses fill nextState and commitViewState makes it current. render
 * translates to the recentered origin, draws the subclass icon with the load pen, and then draws a
 * translucent copy when the view is selected.
 */
using System;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using ixsavo.model.beam;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using beamer.common.render;
using ixsavo.view.render;

namespace ixsavo.view.beam.loads
{
	abstract partial class LoadView
	{
		string cache____loadType;
		public BeamView beamView;
		AbstractLoadOrSupportInteractionController cache____controller;

		protected BeamObjectLabelController magnitudeLabelController;
		protected BeamObjectLabelController momentLabelController;

		protected BeamObjectLabelController forceLabelController2;
		protected IBeamObjectLabelController angleLabelController;

		protected BeamObjectLabelController forceXResultController;
		protected BeamObjectLabelController forceYResultController;
		protected BeamObjectLabelController momentResultController;
		protected BeamObjectLabelController displacementYResultController;

		protected IBeamObjectLabelController springConstantLabelController;


		readonly LengthLabelLayoutView cache____positionLabelLayoutView;

		readonly BeamObjectLabelController cache____leftPositionLabelController;
		readonly BeamObjectLabelController cache____rightPositionLabelController;

		public LoadViewState currentState;
		/// <summary>
		/// Created once in the constructor; currentState is replaced by commitViewState and by
		/// every controller assignment.
		/// </summary>
		public readonly LoadViewState nextState;

		public bool isOnBeamCenterline;
		public Vector dragVelocity;
		public bool isFalling;
		
		bool cache____isBeingDragged;
		bool cache____isTrimmedOff;

		public RenderState renderState;
		public bool isSelected;
		public bool isPreselected;

		public results_label? magnitudeLabel;
		public results_label? forceLabel2;
		public results_label? angleLabel;
		public results_label? forceYResultLabel;
		public results_label? forceXResultLabel;
		public results_label? momentResultLabel;
		public results_label? springConstantLabel;
		public results_label? displacementYResultLabel;

		/// <summary>
		/// Captured from the beam view at bind time, so later changes there are not seen until the
		/// next bind.
		/// </summary>
		public double beamViewscreenLoadHeight;

		public double beamViewscreenBeamHalfThickness;
		
		public Boolean isAtLeftEnd;
		public Boolean isAtRightEnd;

		public Vector touchLocationAdjustment;
		public double initialScreenDistanceBetweenOrigins;

		Pen cache____basePen;

		internal abstract string Label { get; }

		public abstract jalrofen.drawing.rectangle renderRectangle { get; }

		protected abstract void renderInTouchRectangle(IGraphics g, Pen p);

		public virtual void layoutTopLabels(IG graphicsFactory, double baseline, LabelLayout stringLineLayout) { }

		public abstract void layoutBottomLabels(IG graphicsFactory, double baseline, LabelLayout stringLineLayout);

		/// <summary>
		/// Write-only: the value is stored and never read back through this property.
		/// </summary>
		public string loadType
		{
			set
			{
				cache____loadType = value;
			}
		}

		/// <summary>
		/// The default is the left and right markers; a new array is built on each read.
		/// </summary>
		protected virtual IBeamObjectLabelController[] PositionMarkers
		{
			get
			{
				return new IBeamObjectLabelController[] {
					leftPositionLabelController,
					rightPositionLabelController,
				};
			}
		}

		public LengthLabelLayoutView positionLabelLayoutView => cache____positionLabelLayoutView;

		public BeamObjectLabelController leftPositionLabelController => cache____leftPositionLabelController;

		public BeamObjectLabelController rightPositionLabelController => cache____rightPositionLabelController;

		public bool isBeingDragged
		{
			set
			{
				cache____isBeingDragged = value;
			}
		}

		public bool isTrimmedOff
		{
			set
			{
				cache____isTrimmedOff = value;
			}
		}

		public Pen BasePen
		{
			set
			{
				cache____basePen = value;
			}
		}

		/// <summary>
		/// Sets the controller.
		/// Setter for property controller.
		/// </summary>
		internal AbstractLoadOrSupportInteractionController controller
		{
			get => cache____controller;
			set
			{
				void updateBeamViewState()
				{
					currentState = peekAtNextState();
				}

				cache____controller = value;

				updateBeamViewState();
			}
		}

		public virtual void bindToController(AbstractLoadOrSupportInteractionController _controller, BeamView _beamView)
		{
			// BasePen must be set before render, because both the load pen and the highlight pen
			// are derived from it with withAlpha.
			beamView = _beamView;
			controller = _controller;
			BasePen = _beamView.constantPen;
			beamViewscreenLoadHeight = _beamView.screenLoadHeightInPixels;
			beamViewscreenBeamHalfThickness = BeamView.screenBeamHalfThickness;
		}

		public void render(IGraphics g)
		{
			// The dragging flag is overwritten from isFalling on every render, replacing any value
			// set through isBeingDragged.
			cache____isBeingDragged = isFalling;
			
			// The load is drawn first so the selection highlight lies on top of it.
			renderLoad(g);
			renderSelectionHighlight(g);
		}

		protected LoadView()
		{
			nextState = new LoadViewState();
			cache____positionLabelLayoutView = new LengthLabelLayoutView(14, 6);
			cache____leftPositionLabelController = new BeamObjectLabelController(this);
			cache____rightPositionLabelController = new BeamObjectLabelController(this);
		}

		void renderLoad(IGraphics g)
		{
			g.save();
			// Subclasses draw around (0, 0); save and restore keep this translation from reaching
			// later drawing.
			g.translate(screenLoadOriginRecentered.X, screenLoadOriginRecentered.Y);
			renderApplyingTransforms(g, _g => { }, _g => { });
			g.restore();
		}

		void renderSelectionHighlight(IGraphics g)
		{
			if (isSelected)
			{
				var self = this;
				var stretchyF = 1.0;
				// The highlight is the same icon with a pen at alpha 50 and the selected-load fill
				// at alpha 80.
				var selectedPen = cache____basePen.withAlpha(50);
				selectedPen.fill_color = app_skin.selected_load.withAlpha(80).color;

				g.save();
				g.translate(screenLoadOriginRecentered2.X, screenLoadOriginRecentered2.Y);
				// The extra stretchy translations run inside the save/restore pair, so they do not
				// outlast the highlight.
				g.translate(0, stretchyF * self.screenLoadOriginTransformedForStretchy.Y);
				renderInTouchRectangle(g, selectedPen);
				g.translate(0, -stretchyF * self.screenLoadOrigin2TransformedForStretchy.Y);
				g.restore();
			}
		}

		internal void renderApplyingTransforms(IGraphics g, Action<IGraphics> preStretch, Action<IGraphics> postStretch)
		{
			// Every icon gets a 1.8-wide stroke in the loads colour with a transparent fill;
			// preStretch and postStretch run just before and after it, and renderLoad passes
			// no-ops.
			var loadPen = cache____basePen.withAlpha(255);
			loadPen.line_width = 1.8f;
			loadPen.stroke_color = app_skin.loads.color;
			loadPen.fill_color = app_skin.pens.transparent.fill_color;

			var blue = app_skin.results;
			preStretch(g);
			renderInTouchRectangle(g, loadPen);
			postStretch(g);
		}

		public void commitViewState()
		{
			// After this, drawing and label layout read the state that loadModelChanged or other
			// layout code prepared.
			currentState = nextState;
		}

		public virtual void setReadOnlyProperties()
		{
		}
	}
}
