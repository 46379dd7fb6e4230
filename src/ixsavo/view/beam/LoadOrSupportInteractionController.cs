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
	/// <summary>
	/// Base for the controllers of loads and supports on the beam: drag handling, drawing and model
	/// writes.
	/// </summary>
	abstract class AbstractLoadOrSupportInteractionController : LoadOrSupportInteractionController, ITouchableController, ISelectableController
	{
		public BeamView beamView;
		public LoadView loadView;
		public readonly FallingLoadController PhysicsController;

		#region View state set by BeamInteractionController
		public IThingOnABeam Model
		{
			get => thingOnABeam;
			set
			{
				thingOnABeam = value;
			}
		}
		public bool enableInteraction { set { interactionEnabled = value; } }
		public bool isReactionLoad { get => reactionLoad; set { reactionLoad = value; } }
		#endregion

		public bool IsSelected => beamView?.controller?.selection == this;

		/// <summary>
		/// Count support as length 0 when it's at attached to the right of the beam, eg. load magnitude is determined as percentage of zero.
		/// </summary>
		public value_with_units beamLength => value_with_units.fromDouble(beamView?.beamLengthInDefaultUnits ?? 0, DistanceLabelControl.defaultLengthUnits);

		public abstract void setAtScreenLocationOnBeam();

		/// <summary>
		/// Override in child class if this is relevant.
		/// </summary>
		public virtual void updatePositionMarkerValues()
		{
		}

		public abstract bool UpdateDrag(Vector location, Vector velocity);

		/// <summary>Lays the view out where the model puts it on the beam.</summary>
		public abstract void updateViewFromModel();

		public IThingOnABeam load => thingOnABeam;

		/// <summary>The view that shows the load and its labels.</summary>
		public LoadView label => loadView;

		/// <summary>Where the load's point on the beam is on the screen.</summary>
		public Vector screenLocation => loadView.currentState.screenLoadOrigin;

		/// <summary>The position along the beam of the screen point, in the units the model's positions are in.</summary>
		protected value_with_units modelPositionForLoadAtScreenPoint(Vector p)
		{
			var position = value_with_units.fromDouble(beamView.positionAtScreenPoint(p), DistanceLabelControl.defaultLengthUnits);
			// Supports and point loads use their position's units, distributed loads position1's.
			// Any other kind makes this cast throw.
			var reference = thingOnABeam is SinglePointThingOnABeam point ? point.position : ((LoadModelEx)thingOnABeam).position1;
			// Units with no name id keep the default length units.
			return reference.units.nameId == null ? position : position.convertTo(reference.units);
		}

		/// <summary>A click and release on the load without dragging: it becomes the selection.</summary>
		public void onClickAndRelease()
		{
			beamView.controller?.startSelectedLoadMode(thingOnABeam.id, true);
		}

		#region private items
		private IThingOnABeam thingOnABeam;

		private bool interactionEnabled;

		private bool reactionLoad;
		#endregion

		protected AbstractLoadOrSupportInteractionController()
		{
			// Each load has its own falling physics, tied back to this controller.
			PhysicsController = new FallingLoadController { loadController = this };
		}

		public void setReadOnlyViewProperties()
		{
			loadView.setReadOnlyProperties();
		}

		public void Draw(IGraphics g)
		{
			// Drawn grayed out unless enableInteraction has been set to true.
			loadView.renderState = interactionEnabled ? RenderState.normal : RenderState.grayed_out;
			loadView.render(g);
		}

		public virtual void beginDraggingState(Vector fingerLocation, Vector velocity)
		{
			loadView.isBeingDragged = true;
			// The offset from finger to load origin is kept for the whole drag, so the load does
			// not jump under the finger.
			loadView.touchLocationAdjustment = loadView.currentState.screenLoadOrigin - fingerLocation;
			loadView.dragVelocity = velocity;
		}

		public virtual void endDraggingState()
		{
			loadView.isBeingDragged = false;
			loadView.dragVelocity = Vector.zero;
			// Markers are updated before the view is laid out from the model.
			updatePositionMarkerValues();
			updateViewFromModel();
		}

		public void onLabelValueChange()
		{
			updatePositionMarkerValues();
			updateViewFromModel();
			beamView.controller?.invalidate();
		}

		public rectangle[] getPrimaryHitRegions() => new[] { loadView.renderRectangle };
	}
}
