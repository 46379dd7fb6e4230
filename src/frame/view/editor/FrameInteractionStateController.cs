/*
 * Holds the editor's InteractionState as a record and replaces it whole on each change with a
 * with-copy, so a state value read earlier stays as it was. Most mutators start from the current
 * state, but initDragging, isDragging, startSplit, drawingMoved and continueSplit start from the
 * state they are given, so the caller decides which snapshot the change builds on.
 * FrameUndoHistoryController keeps a linear list of model states with a position cursor, and
 * template_beam gives the default beam values for a new member.
 */
using frame.model.file;
using frame.view.editor.view;
using jalrofen.vectors;
using ixsavo.model.design;
using static frame.pal.Palette;

namespace frame.view.editor.controller
{
    /** controls (de)selection behavior
     */
    class FrameInteractionStateController
    {
        public FrameEditor view;

        /// <summary>
        /// Only this class replaces the state; readers get the current record.
        /// </summary>
        public InteractionState state { get; private set; } = new();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void reset()
        {
            // Starts over from a fresh record, the mode included.
            state = new();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void startDrawingMode()
        {
            // Turns drawing on and clears the end; drawingStart is kept.
            var _s = state;
            _s = _s with
            {
                isDrawing = true,
                drawingEnd = null
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void initDragging(InteractionState _s)
        {
            _s = _s with
            {
                isDragging = true,
                preSelectedNode = null,
                preSelectedHing = null,
                draggingNode = null,
                selectedNode = null,
                selectedConnection = null,
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void isDragging(InteractionState _s, string hoverId)
        {
            _s = _s with
            {
                selectedConnection = hoverId
            };

            state = _s;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void startSplit(InteractionState _s)
        {
            _s = _s with
            {
                isSplitting = true,
            };

            state = _s;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void drawingMoved(InteractionState _s, (string nodeId, vector_with_units position)? drawingEnd)
        {
            _s = _s with
            {
                drawingEnd = drawingEnd
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void continueSplit(InteractionState _s, string nodeId, string hingeConnectionId, bool isNodeElseHinge)
        {
            _s = _s with
            {
                drawingEnd = (nodeId, default),
                preSelectedNode = isNodeElseHinge ? nodeId : null,
                preSelectedHing = isNodeElseHinge ? null : hingeConnectionId
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setDrawingStartNode((string nodeId, vector_with_units position) a)
        {
            var _s = state;
            _s = _s with
            {
                drawingStart = a
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setPreSelectedNode(string a)
        {
            var _s = state;
            _s = _s with
            {
                preSelectedNode = a
            };

            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setPreSelectedHingeNode(string a, string preSelectedHingeConnection)
        {
            var _s = state;
            _s = _s with
            {
                preSelectedNode = a,
                preSelectedHing = preSelectedHingeConnection
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setDraggingNode(string a)
        {
            var _s = state;
            // prevent dragging multiple items at the same time
            _s = _s with
            {
                draggingNode = a,
                preSelectedHing = null,
                preSelectedNode = null,
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setSelectedNode(string id, string selectedConnection)
        {
            var _s = state;
            _s = _s with
            {
                selectedNode = id,
                selectedHing = null,
                selectedConnection = selectedConnection
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setHingeSelectedNode(string hingeNode, string selectedHingeConnection)
        {
            var _s = state;
            _s = _s with
            {
                selectedNode = hingeNode,
                selectedConnection = null,
                selectedHing = selectedHingeConnection
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setSelectedConnection(string connectionId, bool isLoadSelected)
        {
            var _s = state;
            _s = _s with
            {
                selectedConnection = connectionId,
                selectedHing = null,
                selectedNode = null,
                isLoadSelected = isLoadSelected
            };
            state = _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void clearInteractionState()
        {
            var _s = state;
            _s = _s with
            {
                isDrawing = false,
                drawingEnd = null,
                isDragging = false,
                preSelectedNode = null,
                preSelectedHing = null,
                draggingNode = null,
                selectedNode = null,
                selectedHing = null,
                selectedConnection = null,
            };
            state = _s;
        }

        public void setMode(edit_mode mode)
        {
            state = state with { mode = mode };
        }

        /// <summary>The beam being drawn is done with; drawing mode stays on.</summary>
        public void endDrawing()
        {
            // Drops both ends but keeps isDrawing, so the next touch can start another beam.
            state = state with { drawingStart = null, drawingEnd = null };
        }

        public void endDragging()
        {
            // Ends any drag, including a connection drag, and clears active.
            state = state with { isDragging = false, active = false, draggingNode = null, draggingConnection = null };
        }

        public void clearSelection()
        {
            // Clears selection and pre-selection together, and leaves dragging and drawing alone.
            state = state with { selectedNode = null, selectedHing = null, selectedConnection = null, preSelectedNode = null, preSelectedHing = null };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void _updateBeamSelection(InteractionState oldState, InteractionState newState)
        {
        }
    }
    internal static class FrameModelHelper
    {
    }

    /**
    This turns the connection model into an observable with as fine of granularity as 
    we can practically achieve. 
    */
    class FrameUndoHistoryController : ixsavo.view.controllers.UndoHistoryController
    {
        FrameDesignViewController _designViewController;

        public FrameDesignViewController designViewController
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _designViewController = value;
            }
        }

        /// <summary>
        /// Model states in order; position indexes the current one and is -1 while the list is
        /// empty.
        /// </summary>
        readonly System.Collections.Generic.List<FrameViewModel> history = new();
        public int position { get; private set; } = -1;

        /// <summary>
        /// Undo needs position above zero, so the first pushed state is never undone past.
        /// </summary>
        public bool canUndo => position > 0;
        public bool canRedo => position < history.Count - 1;

        /// <summary>Makes the model the current state: the states undone after the current one are dropped.</summary>
        public void push(FrameViewModel model)
        {
            // Drops every state after the cursor before appending. With three states and position
            // 1 after one undo, RemoveRange(2, 1) removes the third, the new model becomes index 2
            // and position becomes 2.
            history.RemoveRange(position + 1, history.Count - position - 1);
            history.Add(model);
            position++;
        }

        /// <summary>
        /// Moves the cursor before reading, so callers check canUndo first; redo likewise needs
        /// canRedo.
        /// </summary>
        public FrameViewModel undo() => history[--position];

        public FrameViewModel redo() => history[++position];
    }

    /// <summary>
    /// Default beam values for a new frame member: geometry with its section reference, material, a
    /// persisted section and a weight switch.
    /// </summary>
    record template_beam
    {
        public geometry_model geometry { get; init; }
        public material_model material { get; init; }
        public PersistedCrossSectionModel section { get; init; }
        public bool enableWeight { get; init; }

        /// <summary>The beam a new member takes until the palette picks another: a W14X22 in structural steel (E = 29000 ksi).</summary>
        public static template_beam standard => new() {
            geometry = new geometry_model {
                area = ixtaro.numerics.value_with_units.fromDouble(6.49, ixtaro.numerics.AreaUnits.Inch.key),
                momentOfInertia = ixtaro.numerics.value_with_units.fromDouble(199, ixtaro.numerics.InertiaUnits.Inch.key),
                reference = new cross_section_reference { designationId = "W14X22" }
            },
            material = new material_model {
                elasticModulus = ixtaro.numerics.value_with_units.fromDouble(29000, ixtaro.numerics.PressureUnits.Ksi.key),
                weightDensity = ixtaro.numerics.value_with_units.fromDouble(76972.86, ixtaro.numerics.MassVolumeDensityUnits.NewtonsPerCubicMeter.key)
            }
        };
    }
}
