/*
 * Declares an internal static class with no members, so it adds no behaviour to the ixsavo.solver
 * namespace and holds no state.
 */
using jalrofen.app.render;
using jalrofen.config;
using jalrofen.numerics;
using frame.model.file;
using frame.model.solver;
using static aldador.frame.service.api.ServiceLayer;
using ixsavo.model.graphmodel;
using static jalrofen.util.BasicMath;
using ixsavo.model.solver;
using ixsavo.model.design.verification;
using ixsavo.model.equations;
using wave.optimization;
using ixtaro.frame.model;
using frame.model.common;

namespace ixsavo.solver {
  internal static class BeamColumnToFrameAdapter {
  }
}
