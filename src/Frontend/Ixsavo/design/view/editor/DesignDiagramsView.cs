/*
 * Interactive beam diagram panel. create adds the tap readout, read view, misc strip, diagram,
 * charView and separator, connects labels and repaint to the DiagramsInteractionController, and
 * wires its own events. Touches pass each pointer location to that controller and keep a raycast
 * hold while preventsDefault allows it. The interaction is cleared when the gesture stops being
 * held, loses a finger or is cancelled. LayoutSubviews stacks the children from the top with
 * 2-point gaps, sizes the diagram from the width, and hands the diagram's frame to the controller.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using jalrofen;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.model.plots;
using ixsavo.model.calculation;
using ixsavo.view.design.plot;
using ixsavo.view.beam;
using dry;
using ixsavo.udl;

namespace ixsavo.view.design.editor {
    partial class DesignDiagramsView : APortableView, FocusableView {

        /// <summary>
        /// Default controller. The setter only stores a replacement, so the listeners added in
        /// create stay on the controller held at that time.
        /// </summary>
        DiagramsInteractionController controller_ = new DiagramsInteractionController();

        public DiagramsInteractionController controller {
            set {
                controller_ = value;
            }
        }

        /// <summary>
        /// Stored for LayoutSubviews, which widens the layout to 1025 when both this and
        /// wantsToBeMultuColumn are set.
        /// </summary>
        public bool isMultiColumn {
            set {
                this.isInMultiColumn = value;
            }
        }

        /// <summary>
        /// The separator below the stack is shown when this is true.
        /// </summary>
        public bool drawSeparator {
            set {
                sepLn.hidden = !value;
            }
        }

        /// <summary>
        /// Seeds the diagram's height. LayoutSubviews replaces it when the computed height differs
        /// by more than 1.
        /// </summary>
        public double diagramHeight {
            set {
                lastDiagramHeight = value;
            }
        }

        bool isInMultiColumn = false;
        bool wantsToBeMultuColumn = false;
        double lastDiagramHeight = 0;

        public override void create() {
            base.create ();
            add(tapReadout, readView, designDiagramMisc, diagram, charView, sepLn);

            sepLn.backgroundColor = Colors.MATERIAL_DARK_GRAY ;

            charView.descriptiveCoordinateFrame = true;

            // pivots around designDiagramMisc
            if (controller_.charLabelFormatter == null) {
                charView.labelsView.labelControllerFor = null;
            } else {
                // Each label model gets a BindableLabel whose text the controller's formatter
                // produces from it. The lambda reads controller_ when it runs, not when it is
                // made.
                charView.labelsView.labelControllerFor = (model) => {
                    var label = new BindableLabel(
                        (BindableLabel l) => {
                            return controller_.charLabelFormatter(model);
                        }
                    );
                    return label;
                };
            }

            // The controller can ask this view to repaint through this hook.
            controller_.invalidateHook = invalidate;
            // create wires its own events; unwireEvents removes the same listeners.
            wireEvents();
        }

        public override void wireEvents() {
            controller_.addWillChangeListener(willChangeAction);
            controller_.addDidChangeListener(didChangeListener);
            controller_.addOnPointChangeListener(pointDidChange);

            diagram.addOnClickListener(beamDiagramOnClick);
            this.charView.addOnClickListener (plotCharLabelOnClick);
            designDiagramMisc.diagram_checklocks.addOnClickListener (diagramCheckLocksClicked);
        }

        public override void unwireEvents() {
            controller_.removeWillChangeListener(willChangeAction);
            controller_.removeDidChangeListener(didChangeListener);
            controller_.removeOnPointChangeListener(pointDidChange);

            diagram.removeOnClickListener(beamDiagramOnClick);
            this.charView.removeOnClickListener (plotCharLabelOnClick);
            designDiagramMisc.diagram_checklocks.removeOnClickListener (diagramCheckLocksClicked);
        }

        protected override void touchesBegan(touch_args args) {
            // Each touch location goes to the controller, and a raycast hold starts only when
            // preventsDefault accepts the gesture.
            args.locations.ForEach(l => controller_.forwardPointerMove(l));

            if (preventsDefault(args)) {
                raycast_held(args);
            }
        }

        protected override void touchesMoved(touch_args args) {
            base.touchesMoved(args);

            args.locations.ForEach(l => controller_.forwardPointerMove(l));

            onUpdateViewModel();

            if (preventsDefault(args)) {
                raycast_held(args);
            } else {
                // Once the gesture no longer prevents default, the interaction, the pending count
                // and the raycast hold are dropped.
                controller_.clear();
                controller_.pendingTouches = 0;
                diagram.raycast_hold = null;
            }
        }

        protected override void touchesEnded(touch_args args) {
            // Fewer touches remain than were pending, so a finger lifted and the interaction is
            // cleared. Example: with 2 pending and 1 target left, it clears and records 1.
            if (controller_.pendingTouches > args.all_targets.Length) {
                controller_.clear();
            }
            controller_.pendingTouches = args.all_targets.Length;
            custom_release("IInteractable");
        }

        protected override void touchesCancelled(touch_args args) {
            // A cancelled gesture resets everything and refreshes the view model.
            controller_.clear();
            controller_.pendingTouches = 0;
            onUpdateViewModel();
            diagram.raycast_hold = null;
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();

            // hack - we are expecting that in > 1024 width mode the width will definitely be
            // 1/3rd of the screen (because of the overhead from the InsetScrollView); so forcing this view
            // to show in multi-column view as if > 1024 in width
            if (wantsToBeMultuColumn &&
                this.isInMultiColumn) bounds = new rectangle(bounds.min, new Point(1025, bounds.height));

            // contentY is the running top of the next child, and ts is the gap below each child.
            var contentY = 0.0f;
            var ts = 2.0f;

            // Places a child at its natural height, clamped between its minimum and heightAlloc,
            // then moves down by the natural height rather than the clamped one. Example: natural
            // 40 with an allocation of 30 gives a frame 30 tall, and the next child starts 42
            // lower. With skip, the child is hidden and takes no room.
            void shelve(ref float currentY, int heightAlloc, IPortableView view, int outset, bool skip = false) {
                var availWidth = bounds.width - outset;
                var reqSize = view.getNaturalSize (availWidth);
                var minDims = view.min_dims();
                var clampedVal = drymath.clamp((int)reqSize.height, minDims.height, heightAlloc);

                if (skip) {
                    view.hidden = true;
                    return;
                }

                var frame = new rectangle (0, currentY, availWidth, clampedVal);
                view.setFrameFromParentLayout(
                    new placement () {
                        frame = frame,
                        alignment = alignment.top_leading,
                        fillX = true,
                        fillY = false,
                    }
                );

                currentY += reqSize.height + ts;
            }

            // Like shelve without skip, but moves down by the allocation, so the tap readout takes
            // 88 plus the gap whatever its natural height.
            void shelveOverlay(ref float currentY, int heightAlloc, IPortableView view, int outset) {
                var availWidth = bounds.width - outset;
                var reqSize = view.getNaturalSize (availWidth);
                var minDims = view.min_dims();
                var clampedVal = drymath.clamp((int)reqSize.height, minDims.height, heightAlloc);

                var frame = new rectangle (0, currentY, availWidth, clampedVal);
                view.setFrameFromParentLayout(
                    new placement () {
                        frame = frame,
                        alignment = alignment.top_leading,
                        fillX = true,
                        fillY = false,
                    }
                );

                currentY += heightAlloc + ts;
            }

            shelveOverlay(ref contentY, 88, tapReadout, 0);
            shelve(ref contentY, 30, readView, 0);
            shelve(ref contentY, 120 + 54, designDiagramMisc, 0); // e.g. CHAR

            // The autoscale control is shelved only for an autoscaling design diagram; otherwise
            // it gets an empty frame.
            if (diagram.autoscale && diagram.is_design) {
                shelve(ref contentY, 64, diagram.autoscaleView, 0);
            } else {
                diagram.autoscaleView.hidden = false;
                diagram.autoscaleView.frame = new rectangle();
            }

            // Linear in the width: the expression reduces to 3 × width − 2 ×
            // BEAM_ASPECT_DIAGRAM_HEIGHT, and is then capped at the view's height.
            var requestedDiagramHeight = ((0.1f - 1.0f) * bounds.width + (1.0f - 0.4f) * Constants.BEAM_ASPECT_DIAGRAM_HEIGHT) / (0.1f - 0.4f);
            var h = Math.Min (requestedDiagramHeight, bounds.height);
            // Changes of 1 or less keep the previous height.
            if (Math.Abs(h - lastDiagramHeight) > 1.0) {
                lastDiagramHeight = h;
            }

            // The diagram takes the kept height as its allocation.
            shelveOverlay(ref contentY, (int)this.lastDiagramHeight, diagram, 0);
            shelve(ref contentY, 24, charView, 0);



            // scrollPosY comes from the rectangle outin_f gives when the bounds are split at
            // contentY.
            bounds.outin_f(contentY, bounds.height - contentY, 0, 0, out rectangle shrunken, out rectangle _);
            scrollPosY = shrunken.min_y;
            // A one-point separator sits under the stack.
            sepLn.frame = new rectangle(0, contentY, bounds.width, 1);
            // The controller gets the diagrams view, now holding the diagram's frame, and the view
            // is marked as laid out.
            diagramsView.DiagramsFrame = diagram.frame;
            controller_.view = diagramsView;
            laidOut = true;
        }
        
        /// <summary>
        /// Paints the active interactable overlay.
        /// </summary>
        public override void paint(IGraphics g) {
            paintActiveInteractableOverlay(g);
        }

        public override void onUpdateViewModel() {
            base.onUpdateViewModel();

            var llc = this.lastLabelController;
            // Compared with objectEquals, so an equal label controller causes no second refresh.
            if (!objectEquals(llc, diagram.labelController)) {
                diagram.labelController = this.lastLabelController;
                // we call onUpdateViewModel again in case the labels changed
                // so that we can reposition/resize/animate it gracefully.
                base.onUpdateViewModel();
            }
        }

        /// <summary>
        /// Does nothing: focus moving elsewhere leaves this view's interaction as it is.
        /// </summary>
        public void triggerClearInteractionConditionally(FocusableView excludedView) {
        }
    }
}
