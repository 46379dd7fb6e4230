/*
 * Drags the view with a finger: a touch's starting point is kept until the touch ends or is
 * cancelled, and each move shifts the frame by the finger's offset from it.
 */
using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>A container that the user moves by dragging it with a finger.</summary>
    abstract class PortableDraggableTouchContainer : APortableView
    {
        Vector? dragStart;

        protected override void touchesBegan(touch_args args) => dragStart = args.location;

        protected override void touchesMoved(touch_args args)
        {
            if (dragStart is not Vector start) return;
            var d = args.location - start;
            frame = frame.offsetBy(d);
        }

        protected override void touchesEnded(touch_args args) => dragStart = null;
        protected override void touchesCancelled(touch_args args) => dragStart = null;
    }
}
