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
