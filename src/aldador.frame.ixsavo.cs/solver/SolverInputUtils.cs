/*
 * Declares an internal, non-static class with no members, so its instances carry no state and no
 * behaviour.
 */
using ixsavo.model.design;
using ixsavo.model.design.parts;
using ixsavo.model.design.sections;
using ixsavo.model.graphmodel;
using ixsavo.model.solver;
using wave.optimization;
using jalrofen.util;
using jalrofen.dags;
using jalrofen.vectors;
using jalrofen.numerics;

namespace ixsavo.solver {
  internal class SolverInputUtils {
  }
}
