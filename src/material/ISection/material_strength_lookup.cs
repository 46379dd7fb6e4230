/*
 * Collects a material's strength values for display alongside results. Tension yield and ultimate
 * strengths are paired with a flag telling whether demand exceeds that strength, while shear and
 * compression strengths are bare optional values. Every member is a set-only property over a
 * private nullable field, so an unassigned member stays null in a default instance.
 */
using jalrofen.numerics;
using ixtaro.numerics;

namespace ixsavo.model.material
{
    /// <summary>
    /// Summarizes strength properties of the material. 
    /// </summary>
    internal struct material_strength_lookup
    {

        /// <summary>
        /// Uniaxial tension Fy
        /// </summary>
        public (value_with_units yield, bool demandExceedsStrength)? yieldStrength { set => _yieldStrength = value; }
        (value_with_units yield, bool demandExceedsStrength)? _yieldStrength;

        /// <summary>
        /// Fy
        /// </summary>
        public value_with_units? yieldStrengthShear { set => _yieldStrengthShear = value; }
        /// <summary>
        /// Unlike the tension tuples, this value carries no demand-exceeds flag.
        /// </summary>
        value_with_units? _yieldStrengthShear;

        /// <summary>
        /// Fu
        /// </summary>
        public (value_with_units yield, bool demandExceedsStrength)? ultimateStrengthTension { set => _ultimateStrengthTension = value; }
        (value_with_units yield, bool demandExceedsStrength)? _ultimateStrengthTension;

        /// <summary>
        /// Fu
        /// </summary>
        public value_with_units? ultimateStrengthCompression { set => _ultimateStrengthCompression = value; }
        /// <summary>
        /// Compression strength also carries no demand flag, so any comparison with demand is not
        /// recorded here.
        /// </summary>
        value_with_units? _ultimateStrengthCompression;

        public value_with_units? ultimateStrengthShear { set => _ultimateStrengthShear = value; }
        value_with_units? _ultimateStrengthShear;

        /// <summary>
        /// Nested extreme-fiber strength and stress results; null unless a fiber_stress_lookup is
        /// assigned.
        /// </summary>
        public fiber_stress_lookup? fiberStrength { set => _fiberStrength = value; }
        fiber_stress_lookup? _fiberStrength;

    }
}
