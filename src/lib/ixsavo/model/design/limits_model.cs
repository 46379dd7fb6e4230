/*
 * An immutable set of design limits kept in an analysis file: paired safety and resistance factors
 * for shear, flexure, tension yielding, tension rupture and compression, a deflection limit
 * denominator, an unbraced length, an effective net area factor, a transverse stiffener spacing,
 * and kx, ky and kz. Each of the seventeen values is nullable, so one that was never given stays
 * distinct from zero. Since the properties are init-only, changing one value means making a copy
 * with a with-expression. Generated record equality compares all seventeen fields.
 */
using ixtaro.numerics;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    internal record limits_model {
        /// <summary>
        /// Decimal rather than double keeps factors such as 0.9 exact; decimal equality ignores
        /// trailing zeros, so 0.9m and 0.90m make equal records.
        /// </summary>
        private readonly decimal? _shearSafetyFactor;
        private readonly decimal? _shearResistanceFactor;
        private readonly decimal? _flexureSafetyFactor;
        private readonly decimal? _flexureResistanceFactor;
        private readonly decimal? _tensionYieldingSafetyFactor;
        private readonly decimal? _tensionYieldingResistanceFactor;
        private readonly decimal? _tensionRuptureSafetyFactor;
        private readonly decimal? _tensionRuptureResistanceFactor;
        private readonly decimal? _compressionSafetyFactor;
        private readonly decimal? _compressionResistanceFactor;
        private readonly decimal? _deflectionLimitDenominator;
        /// <summary>
        /// The two length limits carry their units with them, unlike the plain decimal factors,
        /// which have none.
        /// </summary>
        private readonly value_with_units? _unbracedLength;
        private readonly decimal? _effectiveNetAreaFactor;
        private readonly value_with_units? _transverseStiffenerSpacing;
        private readonly decimal? _kx;
        private readonly decimal? _ky;
        private readonly decimal? _kz;

        public decimal? shearSafetyFactor { get => _shearSafetyFactor; init => _shearSafetyFactor = value; }
        public decimal? shearResistanceFactor { get => _shearResistanceFactor; init => _shearResistanceFactor = value; }
        public decimal? flexureSafetyFactor { get => _flexureSafetyFactor; init => _flexureSafetyFactor = value; }
        public decimal? flexureResistanceFactor { get => _flexureResistanceFactor; init => _flexureResistanceFactor = value; }
        public decimal? tensionYieldingSafetyFactor { get => _tensionYieldingSafetyFactor; init => _tensionYieldingSafetyFactor = value; }
        public decimal? tensionYieldingResistanceFactor { get => _tensionYieldingResistanceFactor; init => _tensionYieldingResistanceFactor = value; }
        public decimal? tensionRuptureSafetyFactor { get => _tensionRuptureSafetyFactor; init => _tensionRuptureSafetyFactor = value; }
        public decimal? tensionRuptureResistanceFactor { get => _tensionRuptureResistanceFactor; init => _tensionRuptureResistanceFactor = value; }
        public decimal? compressionSafetyFactor { get => _compressionSafetyFactor; init => _compressionSafetyFactor = value; }
        public decimal? compressionResistanceFactor { get => _compressionResistanceFactor; init => _compressionResistanceFactor = value; }
        public decimal? deflectionLimitDenominator { get => _deflectionLimitDenominator; init => _deflectionLimitDenominator = value; }
        public value_with_units? unbracedLength { get => _unbracedLength; init => _unbracedLength = value; }
        public decimal? effectiveNetAreaFactor { get => _effectiveNetAreaFactor; init => _effectiveNetAreaFactor = value; }
        public value_with_units? transverseStiffenerSpacing { get => _transverseStiffenerSpacing; init => _transverseStiffenerSpacing = value; }
        public decimal? kx { get => _kx; init => _kx = value; }
        public decimal? ky { get => _ky; init => _ky = value; }
        public decimal? kz { get => _kz; init => _kz = value; }
        /// <summary>
        /// Creates a record with every limit null; an object initializer sets only the limits it
        /// names.
        /// </summary>
        public limits_model() { }
    }
}
