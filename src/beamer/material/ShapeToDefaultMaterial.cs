/*
 * Declares a static class with an empty static constructor and no other members.
 */
using System.Runtime.CompilerServices;
using beamer.model.material;
using beamer.model.shape;

namespace beamer.material
{
    static class ShapeToDefaultMaterial
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ShapeToDefaultMaterial()
        {
        }
    }
}
