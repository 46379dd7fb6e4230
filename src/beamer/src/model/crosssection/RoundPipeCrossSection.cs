/*
 * Describes a round tube by outer and inner diameter and reports its wall thickness as half the
 * difference between them.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class RoundPipeCrossSection : CrossSectionModel
    {
        public value_with_units? outerDiameter;
        public value_with_units? innerDiameter;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.round-pipe.svg";
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(
            LightweightUserUnitsFacade units
        )
        {
            if (this.outerDiameter == null)
            {
                this.outerDiameter = units.length;
            }
        }
        /// <summary>
        /// The wall is half the gap between the diameters, after both pass through si. For example,
        /// an outer diameter of 100 and an inner of 80 give (100 - 80) / 2 = 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses()
        {
            return new[] { (si(this.outerDiameter) - si(this.innerDiameter)) / 2 };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override beamer.model.material.ShapeSelector getCategory()
        {
            return beamer.model.material.ShapeSelector.sections;
        }
    }
}
