namespace ixsavo.view.controllers
{
    /// <summary>The input focus as an embedded beam editor (a frame member's) hands it around: one responder at a time.</summary>
    partial class InputFocusController
    {
        public object firstResponder { get; private set; }

        public void setFirstResponder(object responder, bool force) => this.firstResponder = responder;

        /// <summary>The responder gives up the focus, if it has it (the numpad lets go of its value).</summary>
        public void clearFirstResponderWhenResponderIs(object responder, bool force)
        {
            if (!ReferenceEquals(this.firstResponder, responder)) return;
            this.firstResponder = null;
            this.clearPortableFocus();
        }

        public void remove(object responder, bool force) => this.clearFirstResponderWhenResponderIs(responder, force);
    }
}
