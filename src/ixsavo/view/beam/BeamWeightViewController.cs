/*
 * Controls the beam's own weight, a distributed load laid along the beam. It lays its view out
 * from the model and feeds the two end markers, but it ignores drags and never writes a position
 * back.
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

namespace ixsavo.view.beam.controller
{
	class BeamWeightViewController : AbstractLoadOrSupportInteractionController
	{
		private DistributedForceView loadView2 => (DistributedForceView)loadView;

		private LoadModelEx ModelAsLoadModelEx => (LoadModelEx)Model;

		/// <summary>The beam's weight lies along all of it: it is not dragged.</summary>
		public override void beginDraggingState(Vector fingerLocation, Vector velocity)
		{
		}

		public override void endDraggingState()
		{
		}

		/// <summary>The weight spans the beam whatever the screen: nothing to write.</summary>
		public override void setAtScreenLocationOnBeam()
		{
		}

		public override void updatePositionMarkerValues()
		{
			// The left marker always shows position1 and the right marker position2, with no
			// flipped case.
			loadView2.leftPositionLabelController.MarkerValue = ModelAsLoadModelEx.position1;
			loadView2.rightPositionLabelController.MarkerValue = ModelAsLoadModelEx.position2;
		}

		/// <summary>
		/// Reports the weight as on the beam, so a drag that ends here never removes it.
		/// </summary>
		public override bool UpdateDrag(Vector location, Vector velocity) => true;

		public override void updateViewFromModel()
		{
			beamView.loadViewModelController.updateNextViewStateForLoadOnBeam(beamView, loadView2, ModelAsLoadModelEx);
			loadView.commitViewState();
		}
	}
}
