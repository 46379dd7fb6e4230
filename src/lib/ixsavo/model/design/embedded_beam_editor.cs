using ixtaro.numerics;

namespace ixsavo.model.design {
    /// <summary>The dimension of a beam's I-profile last typed on an embedded beam editor's numpad: a number, or a length
    /// (pos). This version edits a section's dimensions in the section editor; the typed value is kept here.</summary>
    internal class i_profile_dimension_edit {
        public double? number;
        public value_with_units? length;

        public void _setIProfileDimension(double value, bool pos) => number = value;
        public void _setIProfileDimension(value_with_units value, bool pos) => length = value;
    }

    /// <summary>Defaults of an embedded beam editor's settings.</summary>
    internal static class Setting {
        /// <summary>The temperature (°C) a material's properties are taken at when none is given.</summary>
        public const double DEFAULT_MIDPOINT_TEMP = 20;
    }

    internal static class BeamAnalysisModelExtensions {
        /// <summary>A copy of the design (records may not declare Clone themselves).</summary>
        public static BeamAnalysisModel Clone(this BeamAnalysisModel model) => model with { };
    }
}
