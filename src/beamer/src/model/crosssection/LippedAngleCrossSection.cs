/*
 * Describes a lipped angle section by four nullable dimensions and fills any that are unset from
 * the units facade in init. It also names the drawing to show, lists its thickness and gives its
 * shape category. LippedAngleBindings reads these fields through Value, so init has to run before
 * those reads.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class LippedAngleCrossSection : CrossSectionModel
    {
        public value_with_units? horizontal_leg_length;
        public value_with_units? lip_length;
        public value_with_units? vertical_leg_length;
        public value_with_units? thickness;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.lipped-angle.svg";
            }
        }
        /// <summary>
        /// Only null fields are filled, so values set earlier are kept and a second call changes
        /// nothing. The vertical leg takes the facade's thickness value and the horizontal leg its
        /// height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(
            LightweightUserUnitsFacade units
        )
        {
            if (this.thickness == null)
            {
                this.thickness = units.thickness;
            }
            if (this.vertical_leg_length == null)
            {
                this.vertical_leg_length = units.thickness;
            }
            if (this.horizontal_leg_length == null)
            {
                this.horizontal_leg_length = units.height;
            }
            if (this.lip_length == null)
            {
                this.lip_length = units.length;
            }
        }
        /// <summary>
        /// One entry, because the section has a single thickness field; it is passed through the
        /// base class's si.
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
