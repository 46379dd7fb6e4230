using jalrofen.vectors;
using ixtaro.numerics;
using ixsavo.view.beam;
using ixsavo.view.design.plot;
using ixsavo.view.design.plot.ruler;

namespace ixsavo.view.design.ruler {
    /// <summary>
    /// Keeps the ruler's place in beam units and maps it to screen x through `fraction` of the
    /// diagrams' frame.
    /// </summary>
    class RulerController : ITouchableController, ISelectableController {
        string _unitSemantic;

        public RulerView rulerView;

        public DiagramsInteractionController diagramsInteractionController;

        value_with_units? originalPositionForCancel;

        double touchOffset;

        public string unitSemantic {
            set { _unitSemantic = value; }
        }

        RulerPseudoModel rulerModel { get; set; } = new RulerPseudoModel();

        /// <summary>The ruler's place along the beam, as a fraction of it.</summary>
        double fraction => diagramsInteractionController == null || diagramsInteractionController.xSpan.value == 0 ? 0
            : (rulerModel.CenterValue - diagramsInteractionController.xMin) / diagramsInteractionController.xSpan.value;

        bool isDragging;

        /// <summary>The grip the ruler is dragged by shows once the ruler is on the diagrams.</summary>
        public bool isGripPresented => diagramsInteractionController != null;

        /// <summary>
        /// Screen x is the frame's left plus `fraction` times its width. For example, `xMin` 0,
        /// span 10 and centre 2.5 give a fraction of 0.25; a frame at left 40 with width 400 then
        /// puts the ruler at x 140. With no controller or a zero span, the fraction is 0 and the
        /// ruler sits at the left edge.
        /// </summary>
        public void updateViewModel() {
            if (rulerView == null) return;
            rulerView.rulerModel = rulerModel;
            if (diagramsInteractionController == null) return;
            var frame = diagramsInteractionController.diagramsFrame;
            rulerView.rulerScreenLocation = frame.left + fraction * frame.width;
        }

        /// <summary>
        /// `touchOffset` keeps the finger's distance from the ruler, so the ruler does not jump
        /// under the finger. The diagrams controller must be set.
        /// </summary>
        public void beginDraggingState(Vector location, Vector velocity) {
            originalPositionForCancel = rulerModel.position;
            var frame = diagramsInteractionController.diagramsFrame;
            touchOffset = location.x - (frame.left + fraction * frame.width);
            isDragging = true;
        }

        public void endDraggingState() {
            originalPositionForCancel = null;
            isDragging = false;
            propagateUpdate();
        }

        /// <summary>
        /// Returns the ruler to where the drag began.
        /// </summary>
        public void cancelDraggingState() {
            if (originalPositionForCancel is value_with_units original) rulerModel.position = original;
            originalPositionForCancel = null;
            isDragging = false;
            propagateUpdate();
        }

        /// <summary>Hands the ruler's new place to the diagrams.</summary>
        void propagateUpdate() {
            updateViewModel();
            diagramsInteractionController?.pointMoved(rulerModel.CenterValue, fraction);
        }

        /// <summary>
        /// Clamped to the beam: with `xMin` 0 and span 10, an x of 12 becomes 10. The units are
        /// those of the span.
        /// </summary>
        void setModelLocation(double beamLocationX) {
            var c = diagramsInteractionController;
            var x = System.Math.Clamp(beamLocationX, c.xMin, c.xMin + c.xSpan.value);
            rulerModel.position = value_with_units.fromDouble(x, c.xSpan.units);
        }

        /// <summary>The ruler's label was edited: the diagrams read at its new place.</summary>
        public void onLabelValueChange() {
            propagateUpdate();
        }

        public void initModel(RulerPseudoModel rulerModel) {
            this.rulerModel = rulerModel;
            updateViewModel();
        }

        /// <summary>The grip: a finger's width around the ruler, over the diagrams' height.</summary>
        public jalrofen.drawing.rectangle[] getPrimaryHitRegions() {
            var frame = diagramsInteractionController.diagramsFrame;
            var x = frame.left + fraction * frame.width;
            return new[] { new jalrofen.drawing.rectangle(x - jalrofen.app.Constants.HalfMinimumTouchSize, frame.top, jalrofen.app.Constants.MinimumTouchSize, frame.height) };
        }

        /// <summary>Moves the ruler under the finger (kept on the beam).</summary>
        public bool UpdateDrag(Vector location, Vector velocity) {
            var c = diagramsInteractionController;
            var frame = c.diagramsFrame;
            // A zero-width frame would divide by zero, so the drag is refused.
            if (frame.width <= 0) return false;
            // The inverse of `updateViewModel`. For example, a frame at left 40 with width 400, a
            // finger at 150 and an offset of 10 give (150 − 10 − 40) / 400 × 10 = 2.5.
            setModelLocation(c.xMin + (location.x - touchOffset - frame.left) / frame.width * c.xSpan.value);
            propagateUpdate();
            return true;
        }

        /// <summary>
        /// A touch on the diagrams: one that starts on the grip drags the ruler, and the drag follows the
        /// finger until the touch ends. Whether the ruler took the touch.
        /// </summary>
        public bool handleDrag(jalrofen.view.touch_args args, ixsavo.view.design.controller.BeamDesignViewController controller, DiagramsView view) {
            // Only a touch that starts on the grip begins a drag. Later touches move the ruler
            // until the drag ends.
            if (!isDragging) {
                if (!getPrimaryHitRegions()[0].contains(args.location)) return false;
                beginDraggingState(args.location, args.velocity);
                return true;
            }
            UpdateDrag(args.location, args.velocity);
            // The controller takes the pointer only after the ruler has moved.
            if (controller != null) controller.horizontalPointer = diagramsInteractionController.pointer;
            return true;
        }
    }
}
