/*
 * Builds the interaction controller for a beam item and, when its type has a drawing, the matching
 * view, then wires the two together.
 */
using System.Runtime.CompilerServices;

using jalrofen.beam.model;
using jalrofen.physics.model;
using jalrofen.vectors;
using ixtaro.numerics;

using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using beamer.common.constants;

namespace ixsavo.view.beam.controller
{
    static class LoadControllerFactory
    {
        /// <summary>The controller of a load or support of the beam view, with the view its type is drawn with bound to it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AbstractLoadOrSupportInteractionController create (IThingOnABeam model, BeamView beamView)
        {
            // Only a LoadModelEx whose _isBeamWeight is true counts; any other model, or null,
            // gives false.
            var isBeamWeight = model is LoadModelEx { _isBeamWeight: true };
            // Arms are tried top to bottom, so a LoadModelEx never reaches the LoadModel arms. A
            // beam weight reuses the beam view's existing controller instead of a new one, so
            // repeated calls hand back and rewire that same object. The discard arm also matches
            // null, but model.type below then throws.
            AbstractLoadOrSupportInteractionController controller = model switch {
                LoadModelEx _ when isBeamWeight => beamView.beamWeightViewController,
                LoadModelEx _ => new DistributedForceController(),
                LoadModel { type: BCs.MOMENT } => new MomentViewModelController(),
                LoadModel _ => new SinglePointController(),
                _ => new SupportViewModelController(),
            };
            // For example, a beam-weight LoadModelEx of type DISTRIBUTED_FORCE pairs
            // beamWeightViewController with a BeamWeightView; an unlisted type yields null.
            LoadView view = model.type switch {
                BCs.POINT_FORCE => new ForceView(),
                BCs.MOMENT => new MomentView(),
                BCs.DISTRIBUTED_FORCE => isBeamWeight ? new BeamWeightView() : new DistributedForceView(),
                BCs.PUSH_PULL_SUPPORT => new SimpleSupportView(),
                BCs.HINGE => new HingeSupportView(),
                BCs.GERBER => new GerberSupportView(),
                BCs.HORIZONTAL_ROLLER_SUPPORT => new HorizontalRollerView(),
                BCs.VERTICAL_ROLLER_SUPPORT => new VerticalRollerView(),
                BCs.STICK_INTO_BEAM => new FixedSupportView(),
                BCs.SPRING => new SpringSupportView(),
                _ => null,
            };
            controller.Model = model;
            controller.beamView = beamView;
            controller.enableInteraction = true;
            // Without a view, the controller is returned with no loadView and no labels.
            if (view == null) return controller;
            controller.loadView = view;
            // loadType is set before binding, and labels are created only after bindToController.
            view.loadType = model.type;
            view.bindToController(controller, beamView);
            LabelViewFactory.createLabelViewModels(controller, view);
            return controller;
        }
    }
}
