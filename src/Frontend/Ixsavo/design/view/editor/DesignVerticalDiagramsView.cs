/*
 * Vertical diagram panel for cross-section results. It stacks the misc strip, the diagram and an
 * autoscale control, passes the results controller to the diagram, and marks the diagram as a
 * design diagram. Touches pass pointer positions to the DiagramsInteractionController and keep
 * raycast holds while preventsDefault allows; lifted or cancelled touches clear the interaction.
 * paint clears the world-space rectangle spanned by the results controller's auto diagram specs
 * and draws the diagram over it. The results controller has to be set before create and before
 * painting.
 */
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.model.plots;
using ixsavo.model.calculation;
using ixsavo.view.design.plot;
using ixsavo.view.beam;
using dry;
using ixsavo.view.design.controller;
using ixsavo.udl;

namespace ixsavo.view.design.editor {
    partial class DesignVerticalDiagramsView : APortableView, FocusableView {
        CrossSectionDiagramsResultsController crossSectionDiagramsResultsController_;
        public CrossSectionDiagramsResultsController crossSectionDiagramsResultsController {
            set {
                crossSectionDiagramsResultsController_ = value;

                // iff is given the new controller and sets the script keys crosswise: the x
                // control reads the Appearance: y key and the y control reads Appearance: x.
                iff (crossSectionDiagramsResultsController_, (r) => {
                    r.autoXScriptKeyForActiveControl = "Appearance: y";
                    r.autoYScriptKeyForActiveControl = "Appearance: x";
                });
            } }

        DiagramsInteractionController controller_ = new DiagramsInteractionController();
        public DiagramsInteractionController controller { set {
            controller_ = value;

            // The check-locks control uses the new controller's check-locks model.
            iff (controller_, (c) => {
                designDiagramMisc.diagram_checklocks.modelController = c.checkLocksController;
            });

            } }
		
		BeamDesignViewController designViewController_;
		public BeamDesignViewController designViewController { set {
				designViewController_ = value;

			} }

        /// <summary>
        /// Runs from the auto X and Y specs' minimum values to their maximum values. It reads the
        /// results controller, so that must be set before painting.
        /// </summary>
        rectangle targetRectInWorldCoords {
            get {
                var topLeft = new Point(
                    crossSectionDiagramsResultsController_.autoXDiagramSpec.minValue,
                    crossSectionDiagramsResultsController_.autoYDiagramSpec.minValue
                );
                var bottomRight = new Point(
                    crossSectionDiagramsResultsController_.autoXDiagramSpec.maxValue,
                    crossSectionDiagramsResultsController_.autoYDiagramSpec.maxValue
                );

                var result = new rectangle(topLeft, bottomRight);

                return result;
            }
        }

        public override void create() {
            base.create();

			// reverse stacking
			addSubview (designDiagramMisc);
			addSubview (diagram);
			addSubview (autoscaleControl);

			// The diagram gets the results controller held at create time; setting it later does
			// not reach the diagram.
			diagram.crossSectionController_ = null;
			diagram.crossSectionDiagramsResultsController_ = this.crossSectionDiagramsResultsController_;
            diagram.is_design = true;

            // Styled at the end of create, after the children exist, so the scaling applies to
            // them.
            style();
        }

        public override void style() {
            // scale diagram and labels for <500px screen widths
            base.style();

            // On a small height, the labels and the diagram are scaled to three quarters.
            if (isSmHeight) {
                scaleLabels(0.75f);
                scaleDiagram(0.75f);
            }
        }

        /// <summary>
        /// Unlike the horizontal diagrams view, create here does not call wireEvents.
        /// </summary>
        public override void wireEvents() {
            diagram.addOnClickListener(pointOnDiagramLine);
            designDiagramMisc.diagram_checklocks.addOnClickListener (somethingClicked);
        }

        public override void unwireEvents() {
            diagram.removeOnClickListener(pointOnDiagramLine);
            designDiagramMisc.diagram_checklocks.removeOnClickListener (somethingClicked);
        }

        /// <summary>
        /// Positions go to the controller, and a raycast hold starts when preventsDefault allows
        /// it.
        /// </summary>
        protected override void touchesBegan(touch_args args) {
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
                controller_.clear();
                controller_.pendingTouches = 0;
                diagram.raycast_hold = null;
            }
        }

        protected override void touchesEnded(touch_args args) {
            // A lifted finger clears the interaction, and the remaining touch count is recorded.
            if (controller_.pendingTouches > args.all_targets.Length) {
                controller_.clear();
            }
            controller_.pendingTouches = args.all_targets.Length;
            custom_release("IInteractable");
        }

        protected override void touchesCancelled(touch_args args) {
            controller_.clear();
            controller_.pendingTouches = 0;
            onUpdateViewModel();
            diagram.raycast_hold = null;
        }

        public override void paint(IGraphics g) {
            // The pan scope wraps the painting and is disposed when the using block ends.
            var it = pan();
            using (it) {
                base.paint(g);
                // Clip to the content area and clear the target rectangle mapped from world
                // coordinates. Then draw the diagram on top, with the interaction overlay last.
                g.clip = contentRectInViewSpace();

                g.clearRect(ofArea(targetRectInWorldCoords));
                diagram.paintDiagramOnTopOf(g);

                paintActiveInteractableOverlay(g);
            }
        }

        public override void onUpdateViewModel() {
            base.onUpdateViewModel();

            var llc = this.lastLabelController;
            // objectEquals keeps an equal label controller from triggering a second refresh.
            if (!objectEquals(llc, diagram.labelController)) {
                diagram.labelController = this.lastLabelController;
                // we call onUpdateViewModel again in case the labels changed
                // so that we can reposition/resize/animate it gracefully.
                base.onUpdateViewModel();
            }
        }

        /// <summary>
        /// Does nothing when focus moves elsewhere.
        /// </summary>
        public void triggerClearInteractionConditionally(FocusableView excludedView) {
        }
    }
}
