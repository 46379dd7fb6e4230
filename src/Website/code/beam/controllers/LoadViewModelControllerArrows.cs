using System;
using jalrofen.vectors;
using ixtaro.numerics;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.controller
{
    /// <summary>Lays a load view's next state out from its model: where on the beam, which way, how big.</summary>
    partial class LoadViewModelController
    {
        /// <summary>Whether a load dragged past the beam's right end stops there (rather than off the beam).</summary>
        public bool shouldPerformExtendsBeamAtMaximum { get; set; }

        /// <summary>The thing's position along the beam, in the canvas' default length units.</summary>
        public static double positionOf(SinglePointThingOnABeam model) => inDefaultUnits(model.position);

        /// <summary>
        /// A value with no unit name is taken as already in the default length units.
        /// </summary>
        public static double inDefaultUnits(value_with_units position) =>
            position.units.nameId == null ? position.value : position.convertTo(DistanceLabelControl.defaultLengthUnits).value;

        void updateNextArrowLocationAndSize(LoadView loadView, SinglePointThingOnABeam singlePointModel, BeamView beamView, value_with_units? forceAngleInView)
        {
            var state = loadView.nextState;
            var x = positionOf(singlePointModel);
            // A thing that is not a load, or has no magnitude, is laid out with magnitude 1.
            var magnitude = (singlePointModel as LoadModel)?.magnitude.value ?? 1;
            state.screenLoadOrigin = beamView.screenPointAt(x);
            // Degrees to radians; no angle gives 0, and 90° gives π/2.
            state.angle = (forceAngleInView?.convertTo(base_units.angle_units.degree).value ?? 0) * Math.PI / 180;
            // Zero counts as positive; the sign is kept apart from the size.
            state.screenSign = magnitude < 0 ? -1 : 1;
            state.screenMagnitudeAbs = Math.Abs(magnitude);
            state.screenScale = beamView.screenLoadHeightInPixels;
            // Both ends are inclusive, so a point exactly at 0 or at the beam's length is at that
            // end.
            loadView.isAtLeftEnd = x <= 0;
            loadView.isAtRightEnd = x >= beamView.beamLengthInDefaultUnits;
            loadView.layoutGlyph();
        }
    }
}
