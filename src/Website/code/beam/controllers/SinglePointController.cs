/*
 * Handles a single-point load or support while it is dragged or redrawn. A drag updates and
 * commits the view first, and only when the touch is over the beam does it write the new position
 * into the model through the beam view model controller.
 */
using System;
using System.Runtime.CompilerServices;
using ixtaro.numerics;

using jalrofen.beam.model;
using jalrofen.vectors;

using ixsavo.model.design.loads;

namespace ixsavo.view.beam.controller
{
    class SinglePointController : AbstractLoadOrSupportInteractionController
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void setAtScreenLocationOnBeam ()
        {
            var singlePointThingOnABeam = this.load as SinglePointThingOnABeam;

            // This is computed before the type check, so it runs even when the method then throws.
            var beamStartPositionInModel = modelPositionForLoadAtScreenPoint(this.screenLocation);

            if (singlePointThingOnABeam is null)
                throw new Exception($"{this.GetType().Name} {nameof(SinglePointController)} does not have a position.");
            else
                beamView.controller.beamViewModelController.updateModel(singlePointThingOnABeam, () => singlePointThingOnABeam.position = beamStartPositionInModel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool UpdateDrag (Vector location, Vector velocity)
        {
            // This is a direct cast, so a load of another type throws InvalidCastException here.
            var singlePointThingOnABeam = (SinglePointThingOnABeam)this.load;
            beamView.loadViewModelController.updateNextViewStateDueToFingerUpdate(location, loadView.touchLocationAdjustment, loadView, singlePointThingOnABeam, beamView);
            // The view is committed before the beam test, so the glyph follows the finger even off
            // the beam while the model keeps its last position.
            loadView.commitViewState();
            var isOnBeam = beamView.acceptsLoadAt(location);
            if (isOnBeam) setAtScreenLocationOnBeam();
            // The result tells the caller whether this move landed on the beam.
            return isOnBeam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void updateViewFromModel ()
        {
            beamView.loadViewModelController.updateNextViewStateForLoadOnBeam(loadView, (SinglePointThingOnABeam)this.load, beamView);
            loadView.commitViewState();
        }

        /// <summary>The position along the beam, in the canvas' default length units.</summary>
        public double positionInDefaultUnits => LoadViewModelController.positionOf((SinglePointThingOnABeam)this.load);

        /// <summary>The labels show the position and, for a load, its magnitude.</summary>
        public override void updatePositionMarkerValues ()
        {
            loadView.leftPositionLabelController.MarkerValue = ((SinglePointThingOnABeam)this.load).position;
            // A load that is not a LoadModel gets only the position marker.
            if (this.load is LoadModel l) loadView.magnitudeMarker.MarkerValue = l.magnitude;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setButtonSpriteAtScreenLocation (Vector location)
        {
            beamView.positionButtonSprite(this, location);
        }
    }
}
