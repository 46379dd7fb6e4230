using ixtaro.numerics;
using ixtaro.tools.translations;

namespace ixsavo.model.design {
    internal record limits_model {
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
        private readonly value_with_units? _unbracedLength;
        private readonly decimal? _effectiveNetAreaFactor;
        private readonly value_with_units? _transverseStiffenerSpacing;
        private readonly decimal? _kx;
        private readonly decimal? _ky;
        private readonly decimal? _kz;

        public decimal? shearSafetyFactor { init => _shearSafetyFactor = value; }
        public decimal? shearResistanceFactor { init => _shearResistanceFactor = value; }
        public decimal? flexureSafetyFactor { init => _flexureSafetyFactor = value; }
        public decimal? flexureResistanceFactor { init => _flexureResistanceFactor = value; }
        public decimal? tensionYieldingSafetyFactor { init => _tensionYieldingSafetyFactor = value; }
        public decimal? tensionYieldingResistanceFactor { init => _tensionYieldingResistanceFactor = value; }
        public decimal? tensionRuptureSafetyFactor { init => _tensionRuptureSafetyFactor = value; }
        public decimal? tensionRuptureResistanceFactor { init => _tensionRuptureResistanceFactor = value; }
        public decimal? compressionSafetyFactor { init => _compressionSafetyFactor = value; }
        public decimal? compressionResistanceFactor { init => _compressionResistanceFactor = value; }
        public decimal? deflectionLimitDenominator { init => _deflectionLimitDenominator = value; }
        public value_with_units? unbracedLength { init => _unbracedLength = value; }
        public decimal? effectiveNetAreaFactor { init => _effectiveNetAreaFactor = value; }
        public value_with_units? transverseStiffenerSpacing { init => _transverseStiffenerSpacing = value; }
        public decimal? kx { init => _kx = value; }
        public decimal? ky { init => _ky = value; }
        public decimal? kz { init => _kz = value; }
        public limits_model() { }
    }
}
