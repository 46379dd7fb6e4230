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
		private DistributedForceView loadView2 { get; }

		private LoadModelEx ModelAsLoadModelEx { get; }

		public override void beginDraggingState(Vector fingerLocation, Vector velocity)
		{
		}

		public override void endDraggingState()
		{
		}

		public override void setAtScreenLocationOnBeam()
		{
		}

		public override void updatePositionMarkerValues()
		{
		}
	}
}
