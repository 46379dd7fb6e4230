using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

using jalrofen.physics.model;
using jalrofen.vectors;

using ixtaro.numerics;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;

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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateNextViewStateForLoadOnBeam (
            LoadView    loadView,
            SinglePointThingOnABeam singlePointModel,
            BeamView    beamView)
        {
            var forceAngleInView = singlePointModel.angle;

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
