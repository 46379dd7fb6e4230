/*
 * Routes touches on the diagrams area to the ruler, to the preselected diagram item or to the
 * selection logic, and asks for a repaint through invalidateHook after most of them. Each touch
 * goes first to rulerController, and when the ruler takes the drag the item logic is skipped.
 * Otherwise wasSelectionSetInTouchDown, recorded in TouchStart, decides what TouchMove and
 * TouchEnd do. Either they keep driving an item that was already selected, or they run the regular
 * end-of-touch selection. The owner sets view, invalidateHook, syncNumpadWithTouchUpdate and
 * onUpdateEquationRange before touches arrive, since these are invoked without null checks.
 */
using System;
using System.Linq;

using ixsavo.view.beam;
using jalrofen.view;
using jalrofen.drawing;
using ixsavo.view.controller;

using static ixsavo.app.@static.local;
using ixsavo.view.design.plot.ruler;
using ixsavo.view.beam.points;
using ixsavo.model.solver;
using ixsavo.model.calculation;
using ixsavo.view.min.geometry;
using static ixsavo.view.min.plot.legacy_plot_strings;
using ixtaro.numerics;
using ixsavo.model;
using ixsavo.model.beam;
using ixsavo.view.design.editor;

namespace ixsavo.view.design.plot
{
    partial class DiagramsInteractionController:SelectableController
    {
        ixsavo.view.design.controller.BeamDesignViewController designController;
        public ixsavo.view.design.ruler.RulerController rulerController = new ixsavo.view.design.ruler.RulerController();
        DiagramsView diagramsView;
        Action invalidateAction;
        public Action triggerHapticResponse;
        public Action onUpdateEquationRange;
        public Action syncNumpadWithTouchUpdate;
        /// <summary>
        /// Collects ruler redraw requests from TouchMove. It is built in the constructor with
        /// rulerDelayMilliseconds (500).
        /// </summary>
        readonly ixsavo.view.design.controller.ThrottledAction<object> rulerThrottle;
        Action calculateRulerValuesAction;
        ITouchableController selection;

        public ixsavo.view.design.controller.BeamDesignViewController designViewController
        {
            set { designController = value; }
        }
        public DiagramsView view
        {
            set { diagramsView = value; }
        }
        public Action calculateRulerValues
        {
            set { calculateRulerValuesAction = value; }
        }

        /// <summary>
        /// Marks currently touched point for highlighting.
        /// </summary>
        public BindableLabelController selectedMarker { get; private set; } = null;
        /// <summary>
        /// Changing the selection first un-preselects the old one, unless the old one is the
        /// highlighted marker. A value that is not a BindableLabelController leaves selectedMarker
        /// null.
        /// </summary>
        ITouchableController Selection
        {
            set {
                if (selection != null && selection != selectedMarker) //get rid off no longer valid marker
                {
                    selection.Preselected = false;

                }
                selection = value;
                selectedMarker = value as BindableLabelController;
                if (value == null)
                {
                    return;
                }

                void onAttachInteraction((BindableLabelController marker, rectangle frame) markerFrame)
                {
                    markerFrame.marker.onInteractStart?.Invoke();//brings x position into view
                    var rv = diagramsView.rulerView;
                    rectangle diagramArea = diagramsView.DiagramsFrame;

                    // The ruler's significant range ends at the marker's x in view coordinates and
                    // reaches back one marker width. A marker at 120, a diagram area starting at
                    // 30 and a frame width of 50 give a range from 100 to 150.
                    rv.SignificantRangeRight = markerFrame.marker.AbsolutePosition.x + diagramArea.left;
                    rv.SignificantRangeLeft = rv.SignificantRangeRight - markerFrame.frame.width;
                }
                onAttachInteraction(value.LastFrame(diagramsView.DiagramsFrame));

            }
        }

        public ISelectableController Preselection { get; private set; }

        public bool interactiveReadOnlyMode { get; set; }

        /// <summary>
        /// The horizontal range the diagrams cover; setRange replaces both values together.
        /// </summary>
        public double xMin { get; private set; } = 0;
        public ixtaro.numerics.value_with_units xSpan { get; private set; } = 1 % foot;
        bool isDragging = false;
        bool wasSelectionSetInTouchDown;

        static int rulerDelayMilliseconds { get; } = 500;
        public DiagramsInteractionController()
        {
            // The ruler keeps a back-reference to this controller.
            rulerController.diagramsInteractionController = this;
            // Each throttled call marks the ruler dirty and then repaints.
            rulerThrottle = new ixsavo.view.design.controller.ThrottledAction<object>(rulerDelayMilliseconds,(o)=>{
                diagramsView.setRulerDirty();
                invalidateAction();
            });
        }

        public void wireUp()
        {

        }
        public void TouchStart(touch_args args)
        {
            // The ruler gets first refusal here only while its grip is shown. A touch it consumes
            // returns without resetting state or repainting.
            if(rulerController.isGripPresented && rulerController.handleDrag(args, designController, diagramsView))
            {
                return;
            }
            // Reset on every touch, so a value left from the previous gesture cannot steer
            // TouchMove or TouchEnd.
            wasSelectionSetInTouchDown = false;
            if (diagramsView.DiagramsFrame.contains(args.loc))
            {
                // Touches outside DiagramsFrame reach no item, but they still repaint.
                if(Preselection != null && Preselection is ITouchableController dragable)
                {
                    // Touch start can happen on the 
                    // already Selected object.
                    // In this case we don't want to fire different interactions.
                    // Also we don't want to call SetTouchableAsSelected after TouchStart,
                    // because we've already selection (reselection).
                    wasSelectionSetInTouchDown = dragable.isAnyTouchableSelected;
                    if(!wasSelectionSetInTouchDown)
                    {
                        dragable.TouchStart(args);
                    }
                }
            }

            invalidateAction();
        }
        public void TouchMove(touch_args args)
        {
            // Unlike in TouchStart, the ruler is asked without checking its grip. While the ruler
            // keeps the drag, repainting goes through the throttle instead of invalidateAction.
            if (rulerController.handleDrag(args, designController, diagramsView))
            {
                rulerThrottle.call(0);
                return;
            }
            // A drag of an item that was already selected is forwarded straight to it, with haptic
            // feedback. In read-only mode the drag falls through to the path below instead.
            if (wasSelectionSetInTouchDown && Preselection is ITouchableController touchable && !interactiveReadOnlyMode)
            {
                touchable.TouchMove(args);
                invalidateAction();
                triggerHapticResponse?.Invoke();
                return;
            }

            Preselection?.TouchMove(args);
            var preselectedTouch = Preselection as ITouchableController;
            if (preselectedTouch != null && preselectedTouch.isAnyTouchableSelected)
            {
                preselectedTouch.TouchMove(args);
            }
            invalidateAction();
            return;
        }

        public void TouchEnd(touch_args args)
        {
            // This runs before the ruler check, so the numpad is synced even when the ruler ends
            // the drag.
            syncNumpadWithTouchUpdate();
            if (rulerController.handleDrag(args, designController, diagramsView))
            {
                return;
            }
            isDragging = false;
            // A selection that is not the highlighted marker lasts only for the touch and is
            // dropped here.
            if (selection != null & selection != selectedMarker)
            {
                selection.Preselected = false;
                Selection = null;
            }

            
            // Ending a drag of an already selected item returns early, so onUpdateEquationRange is
            // not called for it.
            if (wasSelectionSetInTouchDown)
            {
                (Preselection as ITouchableController)?.TouchEnd(args);
                if (!interactiveReadOnlyMode)
                {
                    triggerHapticResponse?.Invoke();
                }
                invalidateAction();
                return;
            }
            // A touch that ends with nothing preselected, after an item was selected, clears that
            // selection.
            if (Preselection == null & siblingSelected)
            {
                ClearSelectionConditionally();
                if (!interactiveReadOnlyMode)
                {
                    triggerHapticResponse?.Invoke();
                }
            }
            // A touch that ends on a preselected item completes it and sets siblingSelected, which
            // the next empty touch uses to clear it.
            if (Preselection != null && Preselection is ITouchableController dragable)// == selection,seletion is chosen from preselected diagram item
            {
                dragable.TouchEnd(args);
                siblingSelected = true;
                if (!interactiveReadOnlyMode)
                {
                    triggerHapticResponse?.Invoke();
                }
            }
            // Reached on every touch end that neither the ruler nor an already selected item took.
            onUpdateEquationRange();

            invalidateAction();
        }
        public void TouchCancel()
        {

        }

        public void onClearSelectionConditionally()
        {
            ClearSelectionConditionally();
            invalidateAction();
        }
        public void invalidate()
        {
            invalidateAction();
        }

        public void setRulerDirty()
        {
            diagramsView.setRulerDirty();
            invalidateAction();
        }

        public Action invalidateHook
        {
            set { invalidateAction = value; }
        }

        public void setRange(double xMin, ixtaro.numerics.value_with_units xSpan)
        {
            this.xMin = xMin;
            this.xSpan = xSpan;
        }
    }
}
