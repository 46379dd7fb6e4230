using dike.math.Algebra;
using ixsavo.model.units;
using ixtaro.units;

namespace ixsavo.view.crosssections.summary
{
    /// <summary>
    /// The preview of a layer's bending stresses (the bottom one's): the plot it shows, the scale the plot takes (its largest
    /// stress, or the diagram's limits where they reach further), and the layer's limit in tension.
    /// </summary>
    class summary_preview_views
    {
        readonly Interval<Length> stresses;
        readonly (double min, double max) plotLimits;
        readonly reverse_units tensileStrength, tensionLimit;

        public summary_preview_views(Interval<Length> stresses, reverse_units tensileStrength, reverse_units compressiveStrength, (double min, double max) plotLimits, reverse_units tensionLimit, reverse_units compressionLimit)
        {
            (this.stresses, this.tensileStrength, this.plotLimits, this.tensionLimit) = (stresses, tensileStrength, plotLimits, tensionLimit);
        }

        /// <summary>The key of the plot the preview shows.</summary>
        public string plot => "bottom_bending_stress";

        public Length maxValues => new Length(System.Math.Max(
            System.Math.Max(System.Math.Abs(stresses.min.value), System.Math.Abs(stresses.max.value)),
            System.Math.Max(System.Math.Abs(plotLimits.min), System.Math.Abs(plotLimits.max))));

        /// <summary>The layer's limit in tension: the material's tensile strength, else the largest horizontal stress it takes.</summary>
        public reverse_units bendingStressBottom => tensileStrength.hasValue ? tensileStrength : tensionLimit;
    }
}
