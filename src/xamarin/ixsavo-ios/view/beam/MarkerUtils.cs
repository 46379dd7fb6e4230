/*
 * Declares MarkerUtils, an internal static class with no members, in the beam view namespace.
 */
using ixtaro.numerics.calculations;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using beamer.model.support;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.model.support;
using testable;
using beamer.model.environment.unit_systems;
using ixtaro.drawing.structuredtext;

namespace ixsavo.view.beam {
	internal static class MarkerUtils {
    }
}
