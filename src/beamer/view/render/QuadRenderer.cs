/*
 * Sets up a unit x axis and a unit y axis for drawing. A zero x vector becomes Vector.Right, and a
 * zero deflection vector makes y the x axis turned ninety degrees.
 */
using System.Runtime.CompilerServices;
using jalrofen.vectors;
using Vector = jalrofen.vectors.Vector;

namespace beamer.view.render
{
    class QuadRenderer
    {
        public readonly Vector xVector;
        public readonly Vector yVector;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuadRenderer(Vector deflectionVector, Vector maybeXVector)
        {
            xVector = maybeXVector.isZero ? Vector.Right : maybeXVector.unit;
            yVector = deflectionVector.isZero ? xVector.rotateNinetyDegrees() : deflectionVector.unit;
        }
    }
}
