using System;
using ixsavo.model.design;

namespace ixsavo.view.controllers.editorMode.nodeModes
{
    /// <summary>The beam editor's mode that slides a beam's hinges along it: it works on a copy of the beam (target)
    /// and tells when the sliding begins, finishes or is cancelled.</summary>
    class HingeSlideMode
    {
        public BeamAnalysisModel target;
        public Action<object> onCancel;
        public Action<HingeSlideMode> onSlidingBeginupdate;
        public Action<HingeSlideMode> onSlidingFinished;
    }
}

namespace ixsavo.view.controllers.editorMode.nodeModes
{
    static class HingeSlideModeExtensions
    {
        /// <summary>The beam takes the hinges the mode slid on its copy (target).</summary>
        public static void _updateHingePositions(this BeamAnalysisModel model, HingeSlideMode mode)
        {
            if (model is not BeamAnalysisFile beam || mode.target is not BeamAnalysisFile slid) return;
            bool isHinge(ixsavo.model.design.loads.ConstraintModel s) => s.type == beamer.common.constants.BCs.HINGE;
            beam.supports = new System.Collections.Generic.HashSet<ixsavo.model.design.loads.ConstraintModel>(System.Linq.Enumerable.Concat(
                System.Linq.Enumerable.Where(beam.supports ?? new(), s => !isHinge(s)), System.Linq.Enumerable.Where(slid.supports ?? new(), isHinge)));
        }
    }
}
