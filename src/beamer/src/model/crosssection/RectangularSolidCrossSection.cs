/*
 * Describes a solid rectangular bar by height and width, filling either from the units facade when
 * unset, and files it under bars rather than sections.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class RectangularSolidCrossSection : CrossSectionModel
    {
        public value_with_units? height;
        public value_with_units? width;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.rectangular-solid.svg";
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(
            LightweightUserUnitsFacade units
        )
        {
            if (this.height == null)
            {
                this.height = units.height;
            }
            if (this.width == null)
            {
                this.width = units.length;
            }
        }
        /// <summary>
        /// A solid bar has no wall, so both outer sizes are reported as its thicknesses, height
        /// first and width second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses()
        {
            return new[] { si(this.height), si(this.width) };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override beamer.model.material.ShapeSelector getCategory()
        {
            return beamer.model.material.ShapeSelector.bars;
        }
    }
}
