/*
 * Declares an init-only record of three strength_result values: flexuralBucklingXX,
 * flexuralBucklingYY and torsionalBuckling.
 */
using System.Dynamic;
using System.Web;
using beamer.geometric_properties.strength.section;
using numbers;

namespace ixsavo.model.strength
{
    internal record compression_strength
    {
        public strength_result flexuralBucklingXX { init; get; }
        public strength_result flexuralBucklingYY { init; get; }
        public strength_result torsionalBuckling { init; get; }
    }
}
