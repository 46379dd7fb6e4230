/*
 * Declares a static applyShapeInfo that takes a design, shape info, a clockwise rotation in
 * degrees, user units and an optional beam length. Its body is empty, so a call leaves all of
 * these unchanged.
 */
using beamer.model.design;
using beamer.model.shape;
using jalrofen.config;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.model.design.temporary;

namespace ixsavo.view.client {
    internal static class MaterialClient {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void applyShapeInfo(IBeamSetupModel design, ShapeInfo shapeInfo, int degreesClockwise, LightweightUserUnitsFacade userUnits, value_with_units? beamLength) { }
    }
}
