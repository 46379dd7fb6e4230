/*
 * Turns finger movements and model changes into the next view state of load glyphs on a beam, then
 * lays out the glyph. Point loads move their origin, while distributed loads move one end or the
 * whole span. While the touch is over the beam, each point is snapped onto the beam by converting
 * from screen to beam position and back.
 */
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

using jalrofen.physics.model;
using jalrofen.vectors;

using ixtaro.numerics;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using System;

namespace ixsavo.view.beam.controller
{
    partial class LoadViewModelController
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateNextViewStateDueToFingerUpdate (
            Vector touchLocation,
            Vector touchLocationAdjustment,
            LoadView loadView,
            SinglePointThingOnABeam singlePointModel, 
            BeamView beamView)
        {
            var fingerPoint = touchLocation + touchLocationAdjustment;
            // The raw touch decides whether the load is on the beam, while the adjusted
            // fingerPoint decides where it goes.
            var onBeam = beamView.acceptsLoadAt(touchLocation);
            // The angle is null when the model is not a HasAngle.
            updateNextArrowLocationAndSize(loadView, singlePointModel, beamView, (singlePointModel as HasAngle)?.angle);
            // Off the beam, the origin follows the finger freely.
            loadView.nextState.screenLoadOrigin = onBeam ? beamView.screenPointAt(beamView.positionAtScreenPoint(fingerPoint)) : fingerPoint;
            loadView.layoutGlyph();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateNextViewStateForLoadOnBeam (
            LoadView    loadView,
            SinglePointThingOnABeam singlePointModel,
            BeamView    beamView)
        {
            var forceAngleInView = (singlePointModel as HasAngle)?.angle;

            // Move the arrow to the correct location (or stretch it)
        	updateNextArrowLocationAndSize(loadView, singlePointModel, beamView, forceAngleInView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateDistributedForceViewStateDueToFingerUpdate (
            DistributedForceView loadView,
            LoadModelEx loadModelEx,
            BeamView    beamView,
            Vector      touchLocation,
            Vector      touchLocationAdjustment
            )
        {
            var state = loadView.nextState;
            var fingerPoint = touchLocation + touchLocationAdjustment;
            var onBeam = beamView.acceptsLoadAt(touchLocation);
            var onBeamPoint = onBeam ? beamView.screenPointAt(beamView.positionAtScreenPoint(fingerPoint)) : fingerPoint;
            switch (loadView.ClickType)
            {
                case ClickTypes.Left: state.screenLoadOrigin = onBeamPoint; break;
                case ClickTypes.Right: state.screenLoadOrigin2 = onBeamPoint; break;
                // Any click type other than Left or Right moves the whole span, placing its
                // midpoint under the finger.
                default:
                    var span = state.screenLoadOrigin2 - state.screenLoadOrigin;
                    // The span keeps its screen length, and the start is clamped to 0..L minus the
                    // span in beam units. For example, with L = 10 over a 500-pixel beam and a
                    // 100-pixel span, 100/500*10 = 2, so the start lies in 0..8 and the far end
                    // stays on the beam. Math.Max(0, ...) keeps the upper bound from going
                    // negative when the span is longer than the beam, where Math.Clamp would
                    // throw.
                    var start = onBeam ? beamView.screenPointAt(Math.Clamp(beamView.positionAtScreenPoint(fingerPoint - span / 2), 0, Math.Max(0, beamView.beamLengthInDefaultUnits - span.length / beamView.beamScreenWidth * beamView.beamLengthInDefaultUnits))) : fingerPoint - span / 2;
                    state.screenLoadOrigin = start;
                    state.screenLoadOrigin2 = start + span;
                    break;
            }
            loadView.layoutGlyph();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateNextViewStateForLoadOnBeam (
            BeamView    beamView,
            DistributedForceView loadView,
            LoadModelEx loadModelEx)
        {
            loadView.loadModelChanged();
        }
    }
}
