/*
 * Wrapper controllers that pass placement, dragging and view refresh on to the controller in
 * target. Every override forwards to target, so target must be set before any of them is called.
 * The two concrete subclasses add nothing of their own.
 */
using jalrofen.vectors;

namespace ixsavo.view.beam.controller
{
    /// <summary>Stands in a beam view's render list for a load or support that another controller owns.</summary>
    abstract class LoadWrapperController : AbstractLoadOrSupportInteractionController
    {
        public LoadOrSupportInteractionController target;

        /// <summary>
        /// Casting target to the abstract base throws InvalidCastException if its runtime type does
        /// not derive from that base.
        /// </summary>
        AbstractLoadOrSupportInteractionController targetController => (AbstractLoadOrSupportInteractionController)target;

        public override void setAtScreenLocationOnBeam() => targetController.setAtScreenLocationOnBeam();
        /// <summary>
        /// UpdateDrag is called on target directly, so its result is the target's own.
        /// </summary>
        public override bool UpdateDrag(Vector location, Vector velocity) => target.UpdateDrag(location, velocity);
        public override void updateViewFromModel() => targetController.updateViewFromModel();
    }

    class SupportWrapperController : LoadWrapperController
    {
    }

    class MomentWrapperController : LoadWrapperController
    {
    }
}
