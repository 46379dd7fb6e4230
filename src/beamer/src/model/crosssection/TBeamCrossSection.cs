/*
 * Describes a T section by total height, web thickness, and the top flange's width and thickness.
 * It also holds a root radius and a flange slope, exposed through the HasRootRadius and
 * HasTaperedFlange interfaces. init fills every field that is still null, the root radius from the
 * web thickness and the slope with zero. getThicknesses reports the web first, then the flange.
 */
using jalrofen.config;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal class TBeamCrossSection : CrossSectionModel, HasTaperedFlange, HasRootRadius
    {
        public value_with_units? totalHeight;
        public value_with_units? middleSectionThickness;
        public value_with_units? topSectionLength;
        public value_with_units? topSectionThickness;
        /// <summary>
        /// Backing fields for the two interface properties below; init reads and fills them
        /// directly rather than through the setters.
        /// </summary>
        value_with_units? _rootRadius;
        double? _flangeSlope;
        public override string renderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "crosssection.t-beam.svg";
            }
        }
        /// <summary>
        /// A value set here before init is kept, because init only fills a null.
        /// </summary>
        public value_with_units? root_radius
        {
            get { return this._rootRadius; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._rootRadius = value;
            }
        }
        public double? flangeSlope
        {
            get { return this._flangeSlope; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._flangeSlope = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(
            LightweightUserUnitsFacade units
        )
        {
            if (this.totalHeight == null)
            {
                this.totalHeight = units.height;
            }
            if (this.middleSectionThickness == null)
            {
                this.middleSectionThickness = units.thickness;
            }
            if (this.topSectionLength == null)
            {
                this.topSectionLength = units.length;
            }
            if (this.topSectionThickness == null)
            {
                this.topSectionThickness = units.thickness;
            }
            // This check runs after the web thickness has been defaulted, so an unset root radius
            // copies the web's final value. Moving it above that step would copy a field that is
            // not yet filled in.
            if (this._rootRadius == null)
            {
                _rootRadius = this.middleSectionThickness;
            }
            // A slope of 0.0 describes a flange with no taper.
            if (this._flangeSlope == null)
            {
                _flangeSlope = 0.0;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses()
        {
            // Two entries in a fixed order: the web thickness, then the top flange thickness.
            return new[] { si(this.middleSectionThickness), si(this.topSectionThickness) };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override beamer.model.material.ShapeSelector getCategory()
        {
            return beamer.model.material.ShapeSelector.sections;
        }
    }
}
