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

            var beamStartPositionInModel = modelPositionForLoadAtScreenPoint(this.screenLocation);

            Vector pivot;

            if (singlePointThingOnABeam.pivot is null)
                throw new Exception($"{this.GetType().Name} {nameof(SinglePointController)} does not have a pivot.");
            else
                pivot = beamStartPositionInModel.transform(Transform2.Translate(singlePointThingOnABeam.pivot));

            singlePointThingOnABeam.location = new PointInBeamRelative(beamController.plot.beam, pivot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setButtonSpriteAtScreenLocation (Vector location)
        {
            beamView.positionButtonSprite(this, location);
        }
    }
}
