/*
 * Turns a native iOS view's touches into calls of its portable view's touched, one call per phase.
 * Velocity is the change since the previous location, not a rate: moving from (10, 20) to (13, 24)
 * gives (3, 4).
 */
using jalrofen.vectors;

namespace jalrofen.view.bindings
{
    /// <summary>Hands the touches that a native iOS view receives to its portable view.</summary>
    class IosInput
    {
        public void _onTouchesBegan(IPortableView view, Vector location, Vector previousLocation) =>
            view.touched(touch_phase.began, new touch_args { location = location, velocity = location - previousLocation });

        public void _onTouchesMoved(IPortableView view, Vector location, Vector previousLocation) =>
            view.touched(touch_phase.moved, new touch_args { location = location, velocity = location - previousLocation });

        /// <summary>
        /// Ended and cancelled touches carry no velocity, so it keeps its default.
        /// </summary>
        public void _onTouchesEnded(IPortableView view, Vector location) =>
            view.touched(touch_phase.ended, new touch_args { location = location });

        public void _onTouchesCancelled(IPortableView view, Vector location) =>
            view.touched(touch_phase.cancelled, new touch_args { location = location });
    }
}
