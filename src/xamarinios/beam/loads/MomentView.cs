/*
 * Draws a moment load as a circular arrow of three quarters of a turn around the load location,
 * with a hit square two icon radii wide. The static helpers build the arc and a two-stroke
 * arrowhead from angles in degrees, so other views can reuse them. Only the bottom magnitude label
 * is laid out, and only when the position label setting is on.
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
using jalrofen.core.geometry;

namespace ixsavo.view.beam.loads
{
	class MomentView : LoadView
	{
		internal override string Label => "Moment";

		/// <summary>
		/// Whichever is larger of half the load height and the minimum moment width.
		/// </summary>
		double iconRadius => (beamViewscreenLoadHeight * 0.5).fmax(load_view_parameters.unscaledMinMomentLoadWidth);
		
		public override rectangle renderRectangle
		{
			get
			{
				var left = currentState.location.minus(new Vector(iconRadius * load_view_parameters.scale.x, 0));
				var right = left.plus(new Vector(iconRadius * 2 * load_view_parameters.scale.x, 0));
				var bottom = currentState.location.minus(new Vector(0, iconRadius * load_view_parameters.vertical_multiplier));
				var top = bottom.plus(new Vector(0, iconRadius * 2 * load_view_parameters.vertical_multiplier));
				return new rectangle().initWithOriginSize(origin: new Vector(left.x, bottom.y), size: new Vector(right.x - left.x, top.y - bottom.y));
			}
		}

		public MomentView() : base()
		{ }

		protected override void renderInTouchRectangle(IGraphics g, Pen pen)
		{
			drawMomentIcon(g, pen, 0, 0, iconRadius, currentState.screenSign);
		}

		/// <summary>A moment about (x, cy): three quarters of a circle, counterclockwise when positive (screenSign 1).</summary>
		public static void drawMomentIcon(IGraphics g, Pen pen, double x, double cy, double radius, double screenSign)
		{
			// Starts 45 degrees from the right and sweeps 270 degrees, with screenSign 0 treated
			// as positive.
			drawMomentArrow(g, pen, x, cy, radius, screenSign >= 0, 45, 270);
		}

		/// <summary>An arc arrow about (x, cy) from angleOffset (degrees, counterclockwise from the right) over arcLen, its head at the end.</summary>
		public static void drawMomentArrow(IGraphics g, Pen pen, double x, double cy, double radius, Boolean isPositiveMoment, double angleOffset, double arcLen)
		{
			// For a positive moment, offset 45 and length 270 give start -45 and end -315. For a
			// negative one, start is -135 and end is 135.
			var turn = isPositiveMoment ? 1 : -1;
			// screen angles turn clockwise (y grows down): a counterclockwise arc runs to smaller angles
			var start = isPositiveMoment ? -angleOffset : -(180 - angleOffset);
			var end = start - turn * arcLen;
			var center = new Vector(x, cy);
			g.draw(new arc(start, end, center, radius) { Pen = pen });
			// The tip is the arc's end point, found from the end angle in radians.
			var a = end * Math.PI / 180;
			var tip = center + new Vector(Math.Cos(a), Math.Sin(a)) * radius;
			// Points back along the tangent toward the arc; its length is half the radius capped
			// at 6, so a radius of 20 gives 6 and a radius of 8 gives 4.
			var back = new Vector(-Math.Sin(a), Math.Cos(a)) * turn * Math.Min(radius / 2, 6);
			// The wings spread perpendicular to back by 0.6 of its length, one on each side, and
			// meet at the tip.
			var side = back.rotateNinetyDegrees() * 0.6;
			g.draw(new polyline(tip + back + side, tip, tip + back - side) { Pen = pen });
		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// The magnitude label is controlled by the position label setting, not by a magnitude
			// setting.
			if (is_unlabeled(load_view_parameters.load_position_label))
			{
				return;
			}
			stringLineLayout.layout(magnitudeLabelController);
		}

		void renderUnlabeled(IGraphics graphicsFactory, label_settings settings, Vector location, Vector size)
		{
			if (is_unlabeled(load_view_parameters.load_position_label)) return;

			beamModel.moments_at620(at: beamView.m.focal_x, response: beamView.r, carries: out bool hasMoment);
		}
	}
}
