/*
 * Describes a lipped C channel by depth, thickness, flange width and lip length, and fills any
 * that are unset from the units facade in init. The other members give its drawing, thickness list
 * and category. LippedCChannelBindings reads these fields through Value, so init has to run before
 * those getters are used.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class LippedCChannelCrossSection : CrossSectionModel
    {
        public value_with_units? totalHeight;
        public value_with_units? thickness;
        public value_with_units? flange_width;
        public value_with_units? lip_length;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.c-channel.svg";
            }
        }
        /// <summary>
        /// Only null fields are filled. The depth takes the facade's height, the thickness its
        /// thickness, and both flange width and lip length its length value.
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
            if (this.thickness == null)
            {
                this.thickness = units.thickness;
            }
            if (this.flange_width == null)
            {
                this.flange_width = units.length;
            }
            if (this.lip_length == null)
            {
                this.lip_length = units.length;
            }
        }
        /// <summary>
        /// One entry, since the section has one thickness field for its whole profile.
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
