using System;
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.model.calculation;
using ixsavo.view.beam;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.plot
{
    /// <summary>
    /// The controller's side for the diagram cards: they hand it the pointer's moves, and listen to it for
    /// changes and for the ruler's new place.
    /// </summary>
    partial class DiagramsInteractionController
    {
        readonly List<Action> willChangeListeners = new List<Action>(), didChangeListeners = new List<Action>();
        readonly List<Action<horizontal_pointer_results?>> pointChangeListeners = new List<Action<horizontal_pointer_results?>>();

        public void addWillChangeListener(Action l) => willChangeListeners.Add(l);
        public void removeWillChangeListener(Action l) => willChangeListeners.Remove(l);
        public void addDidChangeListener(Action l) => didChangeListeners.Add(l);
        public void removeDidChangeListener(Action l) => didChangeListeners.Remove(l);
        public void addOnPointChangeListener(Action<horizontal_pointer_results?> l) => pointChangeListeners.Add(l);
        public void removeOnPointChangeListener(Action<horizontal_pointer_results?> l) => pointChangeListeners.Remove(l);

        /// <summary>How many touches are down on the diagrams.</summary>
        public int pendingTouches;

        /// <summary>The markers at the largest tangential (shear) and biaxial (normal) stress over the section.</summary>
        public BindableLabelController point_marker__max_size_tangential, point_marker__max_size_biaxial;

        /// <summary>The text of a chart label (none: the chart has no labels).</summary>
        public Func<PlotLabelViewModel, string> charLabelFormatter;

        /// <summary>The model of the diagrams' check locks.</summary>
        public object checkLocksController;

        bool siblingSelected;

        /// <summary>Where the ruler reads: its place along the beam.</summary>
        public horizontal_pointer_results? pointer { get; private set; }

        /// <summary>The area the diagrams are drawn in.</summary>
        public rectangle diagramsFrame => diagramsView?.DiagramsFrame ?? default;

        /// <summary>The ruler follows the pointer to its place along the diagrams.</summary>
        public void forwardPointerMove(Vector location)
        {
            foreach (var l in willChangeListeners.ToArray()) l();
            rulerController.UpdateDrag(location, Vector.zero);
            foreach (var l in didChangeListeners.ToArray()) l();
        }

        /// <summary>The ruler moved to x along the beam (fraction of it): the diagrams read there.</summary>
        public void pointMoved(double x, double fraction)
        {
            pointer = new horizontal_pointer_results { x = x, positionAlongGraph_0_1 = fraction };
            if (designController != null) designController.horizontalPointer = pointer;
            foreach (var l in pointChangeListeners.ToArray()) l(pointer);
        }

        /// <summary>Drops the touches' interaction: no selection is kept.</summary>
        public void clear() => ClearSelectionConditionally();

        void ClearSelectionConditionally()
        {
            siblingSelected = false;
            Selection = null;
        }
    }

    /// <summary>The touch calls the controller makes on the beam's touchables, in terms of their dragging states.</summary>
    static class TouchableExtensions
    {
        extension(ITouchableController t)
        {
            public void TouchStart(touch_args args) => t.beginDraggingState(args.location, args.velocity);
            public void TouchMove(touch_args args) => t.UpdateDrag(args.location, args.velocity);
            public void TouchEnd(touch_args args) => t.endDraggingState();
            /// <summary>Whether one of the touchable's markers is selected.</summary>
            public bool isAnyTouchableSelected => t is SelectableController s && s.selectedMarker != null;
            /// <summary>A touchable no longer preselected ends the drag it was in.</summary>
            public bool Preselected { set { if (!value) t.endDraggingState(); } }
            /// <summary>The touchable's selected marker and where it was last drawn in the area.</summary>
            public (BindableLabelController marker, rectangle frame) LastFrame(rectangle area)
            {
                var regions = t.getPrimaryHitRegions();
                return ((t as SelectableController)?.selectedMarker, regions.Length > 0 ? regions[0] : area);
            }
        }

        extension(ISelectableController s)
        {
            public void TouchMove(touch_args args) => (s as ITouchableController)?.UpdateDrag(args.location, args.velocity);
        }

        extension(BindableLabelController marker)
        {
            /// <summary>The interaction starts: the label shows its cursor.</summary>
            public Action onInteractStart => marker.startBlinking;
            public Vector AbsolutePosition => marker.location;
        }
    }
}
