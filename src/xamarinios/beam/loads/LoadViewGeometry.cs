using System;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam.loads
{
	/// <summary>Where a load view stands on the screen: its state's origins, as drawn.</summary>
	abstract partial class LoadView
	{
		/// <summary>The point the load is drawn about (where it meets the beam), and the second one of a distributed load.</summary>
		protected virtual Vector screenLoadOriginRecentered => currentState.screenLoadOrigin;
		protected virtual Vector screenLoadOriginRecentered2 => currentState.screenLoadOrigin2;

		/// <summary>How far the recentred origins were moved from the state's; the selection highlight stretches back by them.</summary>
		protected Vector screenLoadOriginTransformedForStretchy => currentState.screenLoadOrigin - screenLoadOriginRecentered;
		protected Vector screenLoadOrigin2TransformedForStretchy => currentState.screenLoadOrigin2 - screenLoadOriginRecentered2;

		public LoadViewState peekAtNextState() => nextState;

		/// <summary>The load starts falling from where it is drawn.</summary>
		public void beginFallingAnimation()
		{
			isFalling = true;
			controller.PhysicsController.initFall();
		}

		/// <summary>The length of a load's arrows on the screen.</summary>
		protected double arrowLength => 3 * beamViewscreenLoadHeight;

		/// <summary>
		/// Sizes the next state's glyph box from its origins: a load stands its arrow length over the beam when it pushes
		/// down (screenSign -1) and under it when it pushes up; supports stand under the beam.
		/// </summary>
		internal virtual void layoutGlyph()
		{
			var s = nextState;
			var h = arrowLength;
			var x1 = Math.Min(s.screenLoadOrigin.x, s.screenLoadOrigin2.x == 0 && s.screenLoadOrigin2.y == 0 ? s.screenLoadOrigin.x : s.screenLoadOrigin2.x);
			var x2 = Math.Max(s.screenLoadOrigin.x, s.screenLoadOrigin2.x == 0 && s.screenLoadOrigin2.y == 0 ? s.screenLoadOrigin.x : s.screenLoadOrigin2.x);
			var top = s.screenSign < 0 ? s.screenLoadOrigin.y - beamViewscreenBeamHalfThickness - h : s.screenLoadOrigin.y + beamViewscreenBeamHalfThickness;
			s.renderRectangle = new rectangle(x1 - h / 6, top, x2 - x1 + h / 3, h);
		}

		/// <summary>Creates the labels of the load's values and binds them to its controller: positions, magnitude,
		/// angle, a spring's constant and the reaction results.</summary>
		internal void createLabelControllers(AbstractLoadOrSupportInteractionController controller)
		{
			BeamObjectLabelController label(MarkerType type) => new BeamObjectLabelController(this) { viewModelController = controller, MarkerType = type, onInvalidate = beamView.invalidate };
			leftPositionLabelController.viewModelController = rightPositionLabelController.viewModelController = controller;
			leftPositionLabelController.MarkerType = MarkerType.Position1;
			rightPositionLabelController.MarkerType = MarkerType.Position2;
			magnitudeLabelController = label(MarkerType.Magnitude1);
			forceLabelController2 = label(MarkerType.Magnitude2);
			momentLabelController = label(MarkerType.Magnitude1);
			forceXResultController = label(MarkerType.None);
			forceYResultController = label(MarkerType.None);
			momentResultController = label(MarkerType.None);
			displacementYResultController = label(MarkerType.None);
			angleLabelController = new AngleLabelController { viewModelController = controller, onInvalidate = beamView.invalidate };
			springConstantLabelController = new SpringConstantLabelController { viewModelController = controller, onInvalidate = beamView.invalidate };
		}

		/// <summary>Keeps the beam's length label clear of this support's glyph.</summary>
		public void layoutBeamLengthLabel(Vector p1, Vector p2, double lengthHeight, BeamView beamView)
		{
			var r = renderRectangle;
			if (r.right >= p1.x && r.left <= p2.x && r.bottom > beamView.beamLengthLabelClearance)
				beamView.beamLengthLabelClearance = System.Math.Min(r.bottom, p1.y + lengthHeight);
		}
	}
}
