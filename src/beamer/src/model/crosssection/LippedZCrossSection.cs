/*
 * Describes a lipped Z section with separate top and bottom flange widths, one thickness and one
 * lip length. init fills each dimension that is still null from the units facade. LippedZBindings
 * later reads these fields through Value, so a read before init throws on any field left null.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class LippedZCrossSection : CrossSectionModel
    {
        public value_with_units? depth;
        public value_with_units? thickness;
        public value_with_units? top_flange_width;
        public value_with_units? bottom_flange_width;
        public value_with_units? lip_length;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.lipped-z.svg";
            }
        }
        /// <summary>
        /// Values set beforehand are kept. Both flange widths and the lip take the facade's length,
        /// so until they are edited the top and bottom flanges start equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(
            LightweightUserUnitsFacade units
        )
        {
            if (this.depth == null)
            {
                this.depth = units.height;
            }
            if (this.thickness == null)
            {
                this.thickness = units.thickness;
            }
            if (this.top_flange_width == null)
            {
                this.top_flange_width = units.length;
            }
            if (this.bottom_flange_width == null)
            {
                this.bottom_flange_width = units.length;
            }
            if (this.lip_length == null)
            {
                this.lip_length = units.length;
            }
        }
        /// <summary>
        /// One entry, taken from the single thickness field and passed through si.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses()
        {
            return new[] { si(this.thickness) };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override beamer.model.material.ShapeSelector getCategory()
        {
            return beamer.model.material.ShapeSelector.sections;
        }
    }
}
