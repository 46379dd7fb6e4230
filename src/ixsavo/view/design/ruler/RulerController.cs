using jalrofen.vectors;
using ixtaro.numerics;
using ixsavo.view.beam;
using ixsavo.view.design.plot;
using ixsavo.view.design.plot.ruler;

namespace ixsavo.view.design.ruler {
    class RulerController : ITouchableController, ISelectableController {
        string _unitSemantic;

        public RulerView rulerView;

        public DiagramsInteractionController diagramsInteractionController;

        value_with_units? originalPositionForCancel;

        double touchOffset;

        public string unitSemantic {
            set { _unitSemantic = value; }
        }

        RulerPseudoModel rulerModel { get; }

        public void updateViewModel() {
        }

        public void beginDraggingState(Vector location, Vector velocity) {
        }

        public void endDraggingState() {
        }

        public void cancelDraggingState() {
        }

        void propagateUpdate() {
        }

        void setModelLocation(double beamLocationX) {
        }

        public void onLabelValueChange() {
        }

        public void initModel(RulerPseudoModel rulerModel) {
        }
    }
}
