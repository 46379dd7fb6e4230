/*
 * Holds a public frame rectangle together with private height and shrink-limit state.
 */
using jalrofen.drawing;

namespace jalrofen.view
{
    class ShrinkableViewController
    {
        private double maxHeight;
        private double currentHeight;
        private bool shrinkLimitReached;
        public rectangle frame;
    }
}
