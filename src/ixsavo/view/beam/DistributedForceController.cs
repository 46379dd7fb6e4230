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

namespace ixsavo.view.beam.controller
{
	class DistributedForceController : AbstractLoadOrSupportInteractionController
	{
		public DistributedForceView loadView2 { get; }

		public LoadModelEx ModelAsLoadModelEx { get; }

		public override void beginDraggingState(Vector fingerLocation, Vector velocity)
		{
		}

		public override void endDraggingState()
		{
		}

		private void updateIsFlipped()
		{
		}

		public override void setAtScreenLocationOnBeam()
		{
		}

		public void setButtonSpriteAtScreenLocation(Vector location)
		{
		}

		public override void updatePositionMarkerValues()
		{
		}
	}
}
