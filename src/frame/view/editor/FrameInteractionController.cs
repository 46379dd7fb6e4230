using System;
using System.Linq;
using frame.model.api;
using frame.model.file;
using frame.view.editor.controller;
using jalrofen.vectors;
using ixsavo.model.api;
using ixsavo.model.design;
using ixsavo.view;
using ixsavo.view.controllers;
using static ixsavo.view.controllers.editorMode.nodeModes.HingeSlideMode;
using jalrofen.view;
using ixsavo.view.controllers.editorMode;
using ixsavo.view.controllers.editorMode.compute;
using ixsavo.view.controllers.editorMode.nodeModes;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using ixsavo.view.design;


namespace frame.view.editor.view
{
    /**
    responds to touch events and editor commands
    with state and model updates
    */
    class FrameInteractionController
    {
        public FrameEditor view;

        public readonly controller.FrameInteractionStateController stateController = new();

        public InteractionState state
        {
            get
            {
                return stateController.state;
            }
        }

        public SelectionState selection => new()
        {
            isAnythingSelected = model.singleSelectedBeam != null || connectionIsSelected || state.selectedNode != null || state.selectedHing != null,
            selectedBeam = model.singleSelectedBeam,
            selectedNode = state.selectedNode,
            selectedHinge = state.selectedHing,
            selectedConnection = connectionIsSelected
        };

        public DraggingState dragging => new()
        {
            isDragging = state.isDragging,
            active = state.active,
            draggingNode = state.draggingNode,
            preSelectedHing = state.preSelectedHing,
            maybeDraggingConnection = this.model.beam_models().Where(a => a.id == state.draggingConnection).FirstOrDefault()

        };

        public DrawingState drawing => new()
        {
            startNodeId = state.drawingStart?.nodeId,
            startNodePosition = state.drawingStart?.position,
            endNodeId = state.drawingEnd?.nodeId,
            endNodePosition = state.drawingEnd?.position,
            isDrawing = state.isDrawing,
        };

        Vector touchOffset;

        mode _currentMode;

        private FrameViewModel model => view.dataSource.model;

        private FrameDesignViewController controller => view.dataSource;

        /*
        Determines the drawing rules associated with the currently active mode (such as snapping to grid stuff).
        This is updated by the drawing controller when the drawing controller mode is updated.
        */
        public mode currentMode
        {
            set
            {
                _currentMode = value;
            }
        }

        public bool displayDeleteButton =>
            state.isAnythingSelected
            && model.editorMode == null;

        public bool displayHingeButtons => state.selectedNode is not null || state.preSelectedNode is not null
                            || state.selectedHing is not null || state.preSelectedHing is not null;

        public bool displayNodeConstraintButtons => state.selectedNode is not null || state.preSelectedNode is not null;

        public bool connectionIsSelected => model.selectedConnections.Count > 0;

        public bool displayBeamPaletteButton => _currentMode == mode.selectTool;


        public void startDrawingMode()
        {
            stateController.startDrawingMode();
        }

        /**
        Puts the user instruction mode into beam move mode.
        */
        public void startMoveMode()
        {
            throw new Exception("deprecated");
        }

        public void onTouchesMoved(touch_args args)
        {
            var state = this.state;

            var drawingMode = state.isDrawing;
            var hoverId = controller.hitTest(args.currentTouch.position - touchOffset)?.id;
            if (hoverId is null)
            {
                hoverId = controller.model.selectedConnections.FirstOrDefault();
            }

            if (args.numTouches > 1)
            {
                stateController.clearInteractionState();
                return;
            }

            if (state.isDragging)
            {
                stateController.isDragging(state, hoverId);
            }
            if (args.previousTouch.HasValue == false)
            {
                if (hoverId is string hoverId1)
                {
                    stateController.initDragging(state);

                    stateController.isDragging(stateController.state, hoverId1);
                }
                if (state.preSelectedNode != null
                    && state.preSelectedNode == hoverId)
                {
                    stateController.initDragging(state);
                }
            }

            if (drawingMode)
            {
                stateController.drawingMoved(state, controller.getFrameEndFromPosition(controller.convertScreenSpaceToRealSpace(args.currentTouch.position - touchOffset)));
            }

        }


        public void onTouchesCancelled(touch_args args)
        {
            stateController.clearInteractionState();
        }


        public void toggleHinge()
        {
            var state = stateController.state;
            if (controller.currentHingeModifier() is HingeModifier modifier)
            {
                var maybeNodeId = state.selectedNode ?? state.preSelectedNode;
                controller.beamUpdateSink.value.updateHinge(maybeNodeId, modifier());
                controller.model.addInstruction("edited hinge");
            }
            else
            {
                var maybeHingeNode = state.selectedHing ?? state.preSelectedHing;
                controller.beamUpdateSink.value.updateHinge(maybeHingeNode, delta => +1);
                controller.model.addInstruction("edited hinge");
            }

            stateController.clearInteractionState();
        }

        public void toggleNodeConstraintX()
        {
            var state = stateController.state;
            if (controller.currentHingeModifier() is HingeModifier modifier)
            {
                var maybeNodeId = state.selectedNode ?? state.preSelectedNode;
                controller.beamUpdateSink.value.updateConstraints(maybeNodeId, modifier());
                controller.model.addInstruction("edited hinge");
            }


            stateController.clearInteractionState();
        }

        public void toggleNodeConstraintY()
        {
            var state = stateController.state;
            if (controller.currentHingeModifier() is HingeModifier modifier)
            {
                var maybeNodeId = state.selectedNode ?? state.preSelectedNode;
                controller.beamUpdateSink.value.updateConstraints(maybeNodeId, modifier(2));
                controller.model.addInstruction("edited hinge");
            }


            stateController.clearInteractionState();
        }

        public void toggleNodeConstraintRot()
        {
            var state = stateController.state;
            if (controller.currentHingeModifier() is HingeModifier modifier)
            {
                var maybeNodeId = state.selectedNode ?? state.preSelectedNode;
                controller.beamUpdateSink.value.updateConstraints(maybeNodeId, modifier(3));
                controller.model.addInstruction("edited hinge");
            }


            stateController.clearInteractionState();
        }

        public void startBeamEditActivity()
        {
            if (model.singleSelectedBeam is null)
            {
                throw new Exception("this method cannot be called without a selected beam on the editor");
            }

            controller.startSelectedBeamActivity();
        }

        public void startPaintBucketActivity()
        {
            if (model.singleSelectedBeam is null)
            {
                throw new Exception("this method cannot be called without a selected beam on the editor");
            }

            controller.startSelectedBeamPaintBucketActivity();
        }
    }


    class FrameBeamDesignViewActivity : AbstractDesignViewActivity
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void create()
        {

            model.selected_beams([model.singleSelectedBeam]);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void viewWillAppear()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        void constrainSectionDimensions(BeamAnalysisModel model, PersistedCrossSectionModel a)
        {

        }


    }
}
