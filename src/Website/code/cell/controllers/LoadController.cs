/*
 * Writes an angle into any HasAngle model; a null value is stored as it is, and a null model
 * throws NullReferenceException.
 */
using System.Runtime.CompilerServices;
using jalrofen.beam.model;
using jalrofen.vectors;

namespace ixsavo.view.beam.controller.edit
{
    static class Load
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setAngle (ixsavo.model.design.loads.HasAngle model, ixtaro.numerics.value_with_units? value)
        {
            model.angle = value;
        }
    }
}
