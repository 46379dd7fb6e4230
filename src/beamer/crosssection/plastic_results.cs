/*
 * Holds the plastic section modulus and plastic neutral axis about the xx and yy axes. Each value
 * is kept in a private field behind a property that has only a setter, so code outside the struct
 * can write these values but cannot read them back through the properties.
 */
using System.Runtime.CompilerServices;
using beamer.model.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.crosssection
{
    /// <summary>
    /// Being a struct, an assigned copy has its own fields, so setting a property on a copy leaves
    /// the original unchanged.
    /// </summary>
    struct plastic_results
    {
        double _plastic_section_modulus_xx;
        double _plastic_neutral_axis_xx;
        double _plastic_section_modulus_yy;
        double _plastic_neutral_axis_yy;

        public double plastic_section_modulus_xx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _plastic_section_modulus_xx = value; }
        }

        public double plastic_neutral_axis_xx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _plastic_neutral_axis_xx = value; }
        }

        public double plastic_section_modulus_yy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _plastic_section_modulus_yy = value; }
        }

        public double plastic_neutral_axis_yy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _plastic_neutral_axis_yy = value; }
        }
    }
}
