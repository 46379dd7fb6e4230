/*
 * Describes a solid round bar by its diameter, which init takes from the units facade's length
 * when unset. The bar is filed under bars.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class RoundSolidCrossSection : CrossSectionModel
    {
        public value_with_units? diameter;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.round-solid.svg";
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(
            LightweightUserUnitsFacade units
        )
        {
            if (this.diameter == null)
            {
                this.diameter = units.length;
            }
        }
        /// <summary>
        /// The bar has no wall, so the whole diameter is reported as its one thickness.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses()
        {
            return new[] { si(this.diameter) };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override beamer.model.material.ShapeSelector getCategory()
        {
            return beamer.model.material.ShapeSelector.bars;
        }
    }
}
