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
using jalrofen.core.geometry;

namespace ixsavo.view.beam.loads
{
	class MomentView : LoadView
	{
		internal override string Label => "Moment";

		double iconRadius => (beamViewscreenLoadHeight * 0.5).fmax(g________p.unscaledMinMomentLoadWidth);
		
		public override rectangle renderRectangle
		{
			get
			{
				var left = currentState.location.minus(new Vector(iconRadius * g________p.scale.x, 0));
				var right = left.plus(new Vector(iconRadius * 2 * g________p.scale.x, 0));
				var bottom = currentState.location.minus(new Vector(0, iconRadius * g________p.vertical_multiplier));
				var top = bottom.plus(new Vector(0, iconRadius * 2 * g________p.vertical_multiplier));
				return new rectangle().initWithOriginSize(origin: left, size: top.minus(bottom));
			}
		}

		public MomentView() : base()
		{ }

		protected override void renderInTouchRectangle(IGraphics g, Pen pen)
		{
		}

		public static void drawMomentIcon(IGraphics g, Pen pen, double x, double cy, double radius, double screenSign)
		{
		}

		public static void drawMomentArrow(IGraphics g, Pen pen, double x, double cy, double radius, Boolean isPositiveMoment, double angleOffset, double arcLen)
		{

		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			if (is_unlabeled(g________p.load_position_label))
			{
				return;
			}
			stringLineLayout.layout(magnitudeLabelController);
		}

		void renderUnlabeled(IGraphics graphicsFactory, label_settings settings, Vector location, Vector size)
		{
			if (is_unlabeled(g________p.load_position_label)) return;

			beamModel.moments_at620(at: beamView.m.focal_x, response: beamView.r, carries: out bool hasMoment);
		}
	}
}
