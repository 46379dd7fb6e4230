/*
 * Maps each section class to the object that lists its editable dimension bindings, and hands
 * those bindings out for a given section. The static constructor builds the map once, and only
 * reads happen after that. Binding's shared Depth, Width and WallThickness go through of to reach
 * the bindings of the section's own kind.
 */
using ixtaro.numerics;
using beamer.model;
using beamer.model.table_view;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection.binding
{
    internal static class CrossSectionBindings
    {
        /// <summary>
        /// Keyed by the exact runtime type of a section, with one entry for each supported kind.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<System.Type, ICrossSectionBindings> table;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CrossSectionBindings()
        {
            // Lookups use model.GetType(), which is the exact class. A subclass of a listed type
            // therefore finds nothing, and Binding's shared dimensions then read default and write
            // nothing.
            table = new System.Collections.Generic.Dictionary<System.Type, ICrossSectionBindings>
            {
                [typeof(IBeamCrossSection)] = new bindings.IBeamBindings(),
                [typeof(CChannelCrossSection)] = new bindings.CChannelBindings(),
                [typeof(AngleCrossSection)] = new bindings.AngleBindings(),
                [typeof(LippedAngleCrossSection)] = new bindings.LippedAngleBindings(),
                [typeof(LippedCChannelCrossSection)] = new bindings.LippedCChannelBindings(),
                [typeof(LippedZCrossSection)] = new bindings.LippedZBindings(),
                [typeof(RectangularPipeCrossSection)] = new bindings.RectangularPipeBindings(),
                [typeof(RectangularSolidCrossSection)] = new bindings.RectangularSolidBindings(),
                [typeof(RoundPipeCrossSection)] = new bindings.RoundPipeBindings(),
                [typeof(RoundSolidCrossSection)] = new bindings.RoundSolidBindings(),
                [typeof(TBeamCrossSection)] = new bindings.TBeamBindings(),
            };
        }

        /// <summary>The dimension bindings of sections of the model's kind, or null for kinds without them.</summary>
        public static ICrossSectionBindings of(CrossSectionModel model) => table.TryGetValue(model.GetType(), out var found) ? found : null;
    }
}
