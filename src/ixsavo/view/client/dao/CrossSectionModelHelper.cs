/*
 * Static helpers named for setting a cross section, a custom moment of inertia and a custom area
 * on a BeamAnalysisModel. setCrossSection also takes user units, an integer rotation and computed
 * shape properties. Every body is empty, so calls leave the design and all arguments untouched.
 */
using beamer.model.calculation;
using beamer.model.library;
using beamer.model.shape;
using jalrofen.config;
using ixtaro.numerics;
using ixsavo.model.design;

namespace ixsavo.view.client.dao {
    internal static class CrossSectionModelHelper {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setCrossSection(BeamAnalysisModel design, PersistedCrossSectionModel crossSection, LightweightUserUnitsFacade userUnits, int rotation, computed_shape_property_results props) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setCustomMomentOfInertia(BeamAnalysisModel design, value_with_units value) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setCustomArea(BeamAnalysisModel design, value_with_units value) { }
    }
}
