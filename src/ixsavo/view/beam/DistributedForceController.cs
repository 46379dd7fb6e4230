/*
 * Drives a distributed load's drag and layout on the beam. At the start of a drag, the finger
 * picks the left end, the right end or the whole load. Each drag update lays the view out from the
 * finger and, while the beam accepts the load there, writes both end positions back to the model
 * through updateModel. When the drag ends or the view is laid out from the model, the flipped flag
 * is recomputed so the markers read the right end.
 */
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using jalrofen.vectors;
using ixsavo.view.beam.support;
using ixsavo.view.numpad;
using yaup.yaup;
using ixtaro.numerics;
using jalrofen.math;
using beamer.model.render;
using jalrofen.view;
using beamer.model;
using ixsavo.model.design;
using beamer.common.render;

namespace ixsavo.view.beam.controller
{
	class DistributedForceController : AbstractLoadOrSupportInteractionController
	{
		public DistributedForceView loadView2 => (DistributedForceView)loadView;

		public LoadModelEx ModelAsLoadModelEx => (LoadModelEx)Model;

		/// <summary>A drag takes the end it starts near (or the whole load, from its middle).</summary>
		public override void beginDraggingState(Vector fingerLocation, Vector velocity)
		{
			base.beginDraggingState(fingerLocation, velocity);
			var start = loadView2.currentState.screenLoadOrigin.x;
			var end = loadView2.currentState.screenLoadOrigin2.x;
			// Each end's grab zone is a quarter of the load's screen width, capped at two margins.
			// For a load 40 wide, the grip is 10 unless two margins is smaller, so a finger within
			// 10 of an end holds that end.
			var grip = System.Math.Min(System.Math.Abs(end - start) / 4, ixsavo_constants.MARGIN * 2);
			loadView2.ClickType = System.Math.Abs(fingerLocation.x - start) <= grip ? ClickTypes.Left
				: System.Math.Abs(fingerLocation.x - end) <= grip ? ClickTypes.Right : ClickTypes.Center;
			var state = loadView2.currentState;
			var held = loadView2.ClickType == ClickTypes.Left ? state.screenLoadOrigin : loadView2.ClickType == ClickTypes.Right ? state.screenLoadOrigin2 : (state.screenLoadOrigin + state.screenLoadOrigin2) / 2;
			// This offset keeps the held point under the finger during the drag instead of letting
			// it jump to the finger.
			loadView.touchLocationAdjustment = held - fingerLocation;
		}

		public override void endDraggingState()
		{
			// The flip is set before the base refreshes the markers and the view, so they lay out
			// with the new orientation.
			updateIsFlipped();
			base.endDraggingState();
		}

		/// <summary>The load is flipped when its start lies right of its end.</summary>
		private void updateIsFlipped()
		{
			var m = ModelAsLoadModelEx;
			// Converts position2 to position1's units before comparing, so 2 m against 150 cm
			// counts as flipped.
			loadView2.isFlipped = m.position1.value > m.position2.convertTo(m.position1.units).value;
		}

		public override void setAtScreenLocationOnBeam()
		{
			var m = ModelAsLoadModelEx;
			var position1 = modelPositionForLoadAtScreenPoint(loadView2.currentState.screenLoadOrigin);
			var position2 = modelPositionForLoadAtScreenPoint(loadView2.currentState.screenLoadOrigin2);
			beamView.controller.beamViewModelController.updateModel(m, () => { m.position1 = position1; m.position2 = position2; });
		}

		public void setButtonSpriteAtScreenLocation(Vector location)
		{
			beamView.positionButtonSprite(this, location);
		}

		public override void updatePositionMarkerValues()
		{
			var m = ModelAsLoadModelEx;
			loadView2.leftPositionLabelController.MarkerValue = m.position1;
			loadView2.rightPositionLabelController.MarkerValue = m.position2;
		}

		public override bool UpdateDrag(Vector location, Vector velocity)
		{
			beamView.loadViewModelController.updateDistributedForceViewStateDueToFingerUpdate(loadView2, ModelAsLoadModelEx, beamView, location, loadView.touchLocationAdjustment);
			loadView.commitViewState();
			var isOnBeam = beamView.acceptsLoadAt(location);
			if (isOnBeam) setAtScreenLocationOnBeam();
			return isOnBeam;
		}

		public override void updateViewFromModel()
		{
			updateIsFlipped();
			beamView.loadViewModelController.updateNextViewStateForLoadOnBeam(beamView, loadView2, ModelAsLoadModelEx);
			loadView.commitViewState();
		}
	}
}
