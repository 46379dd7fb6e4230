using jalrofen.vectors;
using jalrofen.view;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using jalrofen.drawing;
using yaup.yaup;
using sharedResource;
using ixsavo.model.design.supports;
using beamer.model.render;
using ixtaro.numerics;
using ixsavo.model.design.persistence;
using jalrofen.shims;
using jalrofen.math;
using ixsavo.view.numpad;

namespace ixsavo.view.beam.controller
{
	abstract class AbstractLoadOrSupportInteractionController : LoadOrSupportInteractionController, ITouchableController, ISelectableController
	{
		public BeamView beamView;
		public LoadView loadView;
		public readonly FallingLoadController PhysicsController;

		#region View state set by BeamInteractionController
		public IThingOnABeam Model
		{
			set
			{

			}
		}
		public bool enableInteraction { set { } }
		public bool isReactionLoad { set { } }
		#endregion

		public bool IsSelected { get; }

		/// <summary>
		/// Count support as length 0 when it's at attached to the right of the beam, eg. load magnitude is determined as percentage of zero.
		/// </summary>
		public value_with_units beamLength { get; }

		public abstract void setAtScreenLocationOnBeam();

		/// <summary>
		/// Override in child class if this is relevant.
		/// </summary>
		public virtual void updatePositionMarkerValues()
		{
		}

		public abstract bool UpdateDrag(Vector location, Vector velocity);

		#region private items
		private IThingOnABeam thingOnABeam;

		private bool interactionEnabled;

		private bool reactionLoad;
		#endregion

		protected AbstractLoadOrSupportInteractionController()
		{
		}

		public void setReadOnlyViewProperties()
		{
		}

		public void Draw(IGraphics g)
		{
		}

		public virtual void beginDraggingState(Vector fingerLocation, Vector velocity)
		{
		}

		public virtual void endDraggingState()
		{
		}

		public void onLabelValueChange()
		{
		}
	}
}
