/*
 * Describes a rectangular tube by its outer height and width and by two wall thicknesses, one for
 * the horizontal walls and one for the vertical walls. init fills the sizes that are unset from
 * the units facade. getThicknesses reports both walls, and the section is drawn from the
 * rectangular pipe image and filed under sections.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class RectangularPipeCrossSection : CrossSectionModel
    {
        public value_with_units? totalHeight;
        public value_with_units? totalWidth;
        public value_with_units? horizontalWallThickness;
        public value_with_units? verticalWallThickness;
        public value_with_units? outer_radius;
        public value_with_units? inner_radius;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.rectangular-pipe.svg";
            }
        }
        /// <summary>
        /// Each size keeps any value set earlier. Only nulls take the facade's height, length or
        /// thickness, and both walls start with the same thickness value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(
            LightweightUserUnitsFacade units
        )
        {
            if (this.totalHeight == null)
            {
                this.totalHeight = units.height;
            }
            if (this.totalWidth == null)
            {
                this.totalWidth = units.length;
            }
            if (this.horizontalWallThickness == null)
            {
                this.horizontalWallThickness = units.thickness;
            }
            if (this.verticalWallThickness == null)
            {
                this.verticalWallThickness = units.thickness;
            }
        }
        /// <summary>
        /// Two entries in a fixed order, horizontal wall first, so both are seen when the walls
        /// differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses()
        {
            return new[] { si(this.horizontalWallThickness), si(this.verticalWallThickness) };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override beamer.model.material.ShapeSelector getCategory()
        {
            return beamer.model.material.ShapeSelector.sections;
        }
    }
}
