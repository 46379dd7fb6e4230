/*
 * Turns frame editor touches and toolbar commands into changes of the InteractionState held by
 * FrameInteractionStateController, and into edits on the FrameDesignViewController reached through
 * view.dataSource. onTouchesBegan records the start point and replays the touch through
 * onTouchesMoved with touchBegan set, so a drag can start on first contact. onTouchesEnded then
 * uses the travel distance and the mode to decide whether to add a beam, drop a moved node, paint
 * a hinge or fixity, or select. The selection, dragging and drawing views are rebuilt from state
 * and model on each read. FrameBeamDesignViewActivity opens the beam design screen for the single
 * selected beam and feeds each accepted edit back to the frame.
 */
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// Every state change goes through this object; state reads its current value.
        /// </summary>
        public readonly controller.FrameInteractionStateController stateController = new();

        public InteractionState state
        {
            get
            {
                return stateController.state;
            }
        }

        /// <summary>
        /// Rebuilt on every read. connectedBeamIds holds the selected connection's id plus the id
        /// of every connection that starts or ends at the selected node.
        /// </summary>
        public SelectionState selection => new()
        {
            isAnythingSelected = model.singleSelectedBeam != null || connectionIsSelected || state.selectedNode != null || state.selectedHing != null,
            selectedBeam = model.singleSelectedBeam,
            selectedNode = state.selectedNode,
            selectedHinge = state.selectedHing,
            selectedConnection = state.selectedConnection,
            selectedInputs = selectedEnds(),
            connectedBeamIds = model.connections.Where(c => c.id == state.selectedConnection || (state.selectedNode != null && (c.start == state.selectedNode || c.end == state.selectedNode))).Select(c => c.id).ToHashSet()
        };

        /// <summary>
        /// maybeDraggingConnection is null when no model connection has the dragging connection's
        /// id.
        /// </summary>
        public DraggingState dragging => new()
        {
            isDragging = state.isDragging,
            active = state.active,
            draggingNode = state.draggingNode,
            preSelectedHing = state.preSelectedHing,
            maybeDraggingConnection = this.model.connections.Where(a => a.id == state.draggingConnection).FirstOrDefault(),
            mode = state.mode

        };

        public DrawingState drawing => new()
        {
            drawingStart = state.drawingStart,
            drawingEnd = state.drawingEnd,
            isDrawing = state.isDrawing,
        };

        /// <summary>
        /// Subtracted from every touch location before hit tests and position lookups.
        /// </summary>
        Vector touchOffset;

        /// <summary>
        /// Written through currentMode; read only by displayBeamPaletteButton.
        /// </summary>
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

        /// <summary>
        /// The delete button needs some selection and no editor mode running, such as a hinge
        /// slide.
        /// </summary>
        public bool displayDeleteButton =>
            state.isAnythingSelected
            && model.editorMode == null;

        public bool displayHingeButtons => state.selectedNode is not null || state.preSelectedNode is not null
                            || state.selectedHing is not null || state.preSelectedHing is not null;

        public bool displayNodeConstraintButtons => state.selectedNode is not null || state.preSelectedNode is not null;

        /// <summary>
        /// Reads the model's selected connections, not the interaction state.
        /// </summary>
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
            // Always throws; move mode is entered through toMoveMode.
            throw new Exception("deprecated");
        }

        public void onTouchesMoved(touch_args args)
        {
            var state = this.state;

            var drawingMode = state.isDrawing;
            // The connection under the offset touch, falling back to the model's first selected
            // connection; it can still be null.
            var hoverId = controller.hitTest(args.location - touchOffset)?.id;
            if (hoverId is null)
            {
                hoverId = controller.model.selectedConnections.FirstOrDefault();
            }

            // A second finger clears all interaction state, and nothing else in this move is
            // handled.
            if (args.numTouches > 1)
            {
                stateController.clearInteractionState();
                return;
            }

            // While dragging, the selected connection follows the hover id, null included.
            if (state.isDragging)
            {
                stateController.isDragging(state, hoverId);
            }
            // Runs only during the replay from onTouchesBegan. isDragging is given
            // stateController.state rather than the local snapshot, so the flags initDragging just
            // set are kept.
            if (touchBegan)
            {
                if (hoverId is string hoverId1)
                {
                    stateController.initDragging(state);

                    stateController.isDragging(stateController.state, hoverId1);
                }
                // The pre-selected node is compared with hoverId, which holds a connection id from
                // the hit test or the selection.
                if (state.preSelectedNode != null
                    && state.preSelectedNode == hoverId)
                {
                    stateController.initDragging(state);
                }
            }

            // The drawing end follows the node or grid point under the touch; it becomes null when
            // the lookup finds nothing.
            if (drawingMode)
            {
                stateController.drawingMoved(state, controller.getFrameEndFromPosition(controller.convertScreenSpaceToRealSpace(args.location - touchOffset)));
            }

            // In move mode the dragged node is moved only when the lookup yields a position.
            if (this.state.draggingNode is string movingNode && this.state.mode == edit_mode.move
                && controller.getFrameEndFromPosition(controller.convertScreenSpaceToRealSpace(args.location - touchOffset), movingNode) is var (_, position))
            {
                controller.edit.movingNode(movingNode, position);
            }

        }


        public void onTouchesCancelled(touch_args args)
        {
            // Cancelling in draw mode turns drawing back on, so the next touch starts a new beam.
            stateController.clearInteractionState();
            if (state.mode == edit_mode.draw) startDrawingMode();
        }

        /// <summary>The state as the editor's buttons and renderers read it.</summary>
        public InteractionState current => state with { dragging = dragging, drawing = drawing, selection = selection };

        /// <summary>
        /// True only while onTouchesBegan replays the touch through onTouchesMoved.
        /// </summary>
        bool touchBegan;
        /// <summary>
        /// Compared with the end location to tell a tap from a drag.
        /// </summary>
        Vector touchStart;

        /// <summary>The beam ends the selection stands for: the selected hinge, the ends at the selected node, or the selected beam's two ends.</summary>
        List<(string connectionId, string nodeId)> selectedEnds() =>
            state.selectedNode is string node
                ? model.connections.Where(c => c.start == node || c.end == node).Where(c => state.selectedHing == null || c.id == state.selectedHing).Select(c => (c.id!, node)).ToList()
                : model.connections.Where(c => c.id == state.selectedConnection).SelectMany(c => new[] { (c.id!, c.start!), (c.id!, c.end!) }).ToList();

        /// <summary>
        /// clearInteractionState sets isDrawing false, so it has to run before startDrawingMode
        /// turns it back on.
        /// </summary>
        public void toDrawMode(interaction_event e)
        {
            stateController.clearInteractionState();
            stateController.setMode(edit_mode.draw);
            startDrawingMode();
        }

        public void toMoveMode(interaction_event e)
        {
            stateController.clearInteractionState();
            stateController.setMode(edit_mode.move);
        }

        /// <summary>Turns the paint mode on, or back to drawing when it is on.</summary>
        public void togglePaintMode(edit_mode paint)
        {
            // When the given paint mode is already on, it goes back to draw mode; the tap event is
            // built only to satisfy toDrawMode's parameter.
            if (state.mode == paint) toDrawMode(new interaction_event { kind = interaction_kind.tap });
            else
            {
                stateController.clearInteractionState();
                stateController.setMode(paint);
            }
        }

        /// <summary>A touch starts: drawing starts a beam at the node or grid point under it; moving takes the node under it.
        /// False when the touch is the editor's to pan the view.</summary>
        public bool onTouchesBegan(touch_args args)
        {
            touchStart = args.location;
            if (state.isDrawing)
            {
                // The drawing start is set only when the lookup finds a node or grid point.
                if (controller.getFrameEndFromPosition(controller.convertScreenSpaceToRealSpace(args.location - touchOffset)) is var (nodeId, position))
                    stateController.setDrawingStartNode((nodeId, position));
            }
            touchBegan = true;
            onTouchesMoved(args);
            touchBegan = false;
            var node = controller.hitTestNode(args.location - touchOffset);
            if (state.mode == edit_mode.move && node != null) stateController.setDraggingNode(node);
            // Returns false only in move mode with no node under the touch, leaving the touch to
            // pan the view; in every other mode it returns true.
            return state.mode != edit_mode.move || node != null;
        }

        /// <summary>A touch ends: a drawn beam is added, a moved node is put down (on another node it merges),
        /// a tap selects what it hits, or paints the beam end nearest to it.</summary>
        public void onTouchesEnded(touch_args args)
        {
            var state = this.state;
            // A tap is any touch that travelled less than the hit threshold between begin and end.
            var tapped = (args.location - touchStart).length < HitMath.hitThresholdDistance;
            // Branches are checked in order. A drawing with both ends, or a node drag, counts only
            // when it is not a tap. A tap in draw mode with no paint mode falls through to
            // selection.
            if (state.isDrawing && state.drawingStart is { } start && state.drawingEnd is { } end && !tapped)
            {
                controller.edit.addConnection(start, end, false);
            }
            else if (state.draggingNode is string moved && !tapped)
            {
                controller.edit.finishedMovingNode(moved, controller.getFrameEndFromPosition(controller.convertScreenSpaceToRealSpace(args.location - touchOffset), moved)?.nodeId);
            }
            else if (state.mode is edit_mode.hingePaint or edit_mode.fixedPaint)
            {
                if (controller.hitTest(args.location - touchOffset) is frame_connection c
                    && nearestEnd(c, args.location - touchOffset) is var node
                    && controller.isHinged(c.id, node) != (state.mode == edit_mode.hingePaint))
                {
                    controller.edit.toggleHinge(c.id, node);
                }
                // Painting leaves nothing selected, whether or not an end was toggled.
                stateController.clearSelection(); // a painting tap selects nothing
            }
            else
            {
                select(controller.hitTestNode(args.location - touchOffset), controller.hitTest(args.location - touchOffset));
            }
            // Runs after every branch; drawing mode itself stays on.
            stateController.endDrawing();
            stateController.endDragging();
        }

        /// <summary>
        /// Projects both end nodes from world space to screen with the transform for the view's
        /// bounds and returns the closer one. A tie goes to the start node.
        /// </summary>
        string nearestEnd(frame_connection c, Vector screen)
        {
            var m = controller.worldToScreenFor(view.Bounds);
            double distance(string node) => (((jalrofen.drawing.point)FrameDesignViewController.world(model.nodeDict[node].position)).transformedBy(m) - (jalrofen.drawing.point)screen).length;
            return distance(c.start) <= distance(c.end) ? c.start : c.end;
        }

        /// <summary>
        /// A node hit wins over a beam hit. The model's selected beams hold the beam only when no
        /// node was hit, and the tool panel shows a beam id only when exactly one beam is selected.
        /// </summary>
        void select(string node, frame_connection beam)
        {
            if (node != null) stateController.setSelectedNode(node, null);
            else if (beam != null) stateController.setSelectedConnection(beam.id, false);
            else stateController.clearSelection();
            model.selectedBeams = beam != null && node == null && model.getBeam(beam.id) is { } selected ? [selected] : [];
            controller.displaySelectedBeamInToolPanel(model.selectedBeams.Length == 1 ? beam.id : null);
        }


        /// <summary>
        /// With a hinge modifier, the modifier applies to the selected or pre-selected node;
        /// without one, the hinge at the selected or pre-selected hinge gets delta =&gt; +1. Both
        /// paths log an instruction and clear the interaction state.
        /// </summary>
        public void toggleHinge()
        {
            var state = stateController.state;
            if (controller.currentHingeModifier() is HingeModifier modifier)
            {
                var maybeNodeId = state.selectedNode ?? state.preSelectedNode;
                controller.updateHinge(maybeNodeId, modifier());
                controller.model.addInstruction("edited hinge");
            }
            else
            {
                var maybeHingeNode = state.selectedHing ?? state.preSelectedHing;
                controller.updateHinge(maybeHingeNode, delta => +1);
                controller.model.addInstruction("edited hinge");
            }

            stateController.clearInteractionState();
        }

        /// <summary>
        /// X passes modifier(), Y modifier(2) and rotation modifier(3). Without a modifier nothing
        /// is updated, but the interaction state is still cleared.
        /// </summary>
        public void toggleNodeConstraintX()
        {
            var state = stateController.state;
            if (controller.currentHingeModifier() is HingeModifier modifier)
            {
                var maybeNodeId = state.selectedNode ?? state.preSelectedNode;
                controller.updateConstraints(maybeNodeId, modifier());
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
                controller.updateConstraints(maybeNodeId, modifier(2));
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
                controller.updateConstraints(maybeNodeId, modifier(3));
                controller.model.addInstruction("edited hinge");
            }


            stateController.clearInteractionState();
        }

        /// <summary>
        /// Throws unless the model has a single selected beam.
        /// </summary>
        public void startBeamEditActivity()
        {
            if (model.singleSelectedBeam is null)
            {
                throw new Exception("this method cannot be called without a selected beam on the editor");
            }

            controller.startSelectedBeamActivity();
        }

        /// <summary>
        /// Same precondition as startBeamEditActivity, before the paint bucket activity starts.
        /// </summary>
        public void startPaintBucketActivity()
        {
            if (model.singleSelectedBeam is null)
            {
                throw new Exception("this method cannot be called without a selected beam on the editor");
            }

            controller.startSelectedBeamPaintBucketActivity();
        }
    }


    /// <summary>
    /// Opens the beam design screen for the frame's single selected beam.
    /// </summary>
    class FrameBeamDesignViewActivity : AbstractDesignViewActivity
    {
        /// <summary>The frame designer whose selected member's beam the screen designs.</summary>
        FrameDesignViewController frame => context as FrameDesignViewController;
        FrameViewModel model => frame.model;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();
            // Narrows the model's selection to the single selected beam before the screen is
            // built.
            model.selectedBeams = [model.singleSelectedBeam];
            // the member's beam on the beam design screen: each edit it accepts replaces the member's beam in the frame
            var beam = model.singleSelectedBeam;
            // The section is found by reference identity with the beam; First throws when no tuple
            // holds that beam.
            var section = model.beams.First(b => ReferenceEquals(b.Item1, beam)).Item2;
            // The view is configured and created before resume, so the controller resumes into a
            // view that exists.
            var controller = new ixsavo.view.design.controller.BeamDesignViewController { userContext = userContext };
            view.userContext = userContext;
            view.isFrameBeam = true;
            view.controller = controller;
            view.topToolbar = new ixsavo.view.design.editor.DesignViewTopToolbar { controller = controller, user = userContext };
            view.createIfNeeded();
            controller.resume(beam.collection, beam, (frame.frameDesignId, model));
            // Each accepted undo-history update sends the design and the section found at creation
            // back to the frame editor.
            controller.undoHistoryController.onAcceptedUpdate += (_, _, _, _, _, _, _) => frame.edit.onBeamModelChangedInBeamPanel(controller.model.design, section);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void viewWillAppear()
        {
            // Only requests a layout; the base method is not called.
            view.setNeedsLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        void constrainSectionDimensions(BeamAnalysisModel model, PersistedCrossSectionModel a)
        {

        }


    }
}
