using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.controller;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam {
    abstract class ButtonController : ITouchableController, ISelectableController {
        public Vector Location;
        public Vector Size;
        public double screenScale;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void Draw(IGraphics g);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void beginDraggingState(Vector location, Vector velocity) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void endDraggingState() { }
    }
}
