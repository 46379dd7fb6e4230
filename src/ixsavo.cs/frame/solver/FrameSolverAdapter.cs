/*
 * Decides whether a frame_input has a solution and, if not, which hint flags to raise. A frame
 * with no beams skips the solver; otherwise the solver's result is taken as it is. The support and
 * load checks scan only the input, so the solver affects the flags only through whether it
 * returned a solution.
 */
using System.Linq;
using frame.model.api;
using jalrofen.app.render;
using jalrofen.config;
using jalrofen.numerics;
using frame.model.common;
using frame.model.results;
using frame.model.solver;
using static aldador.frame.service.api.ServiceLayer;
using ixtaro.frame.model;
using static jalrofen.util.BasicMath;
using frame.service.api;
using jalrofen.procx.computedVariables;
using jalrofen.procx.renderers;
using frame.model.file;

namespace frame.service.api {
  internal class FrameSolverAdapter {
    /// <summary>Solves the frame; without a solution (the frame cannot stand), the flags say what it lacks.</summary>
    public static (frame_solution?, frame_solver_output_flags) solve(frame_input input) {
      // An empty beam array never reaches the solver, so solution is null and success is false.
      var solution = input.beams.Length == 0 ? null : ixtaro.frame.solver.solver.solve(input);
      var supported = input.nodes.Any(n => n.restraintX || n.restraintY || n.restraintZRotation);
      // A null node force counts as 0. A beam whose load array has any entry counts as loaded,
      // even if the entry's values are zero. Example: fx null, fy 0, momz 0 and every load array
      // empty gives displayAddOneLoad true.
      var loaded = input.nodes.Any(n => (n.fx ?? 0) != 0 || (n.fy ?? 0) != 0 || (n.momz ?? 0) != 0) || input.loads.Any(l => l.Length > 0);
      // Example: two beams, one restrained node and a null solver result give success false,
      // displayAddOneSupport false and displayAddMoreSupports true. With no beams,
      // displayAddMoreSupports stays false.
      return (solution, new frame_solver_output_flags {
        success = solution != null,
        displayAddOneSupport = !supported,
        displayAddMoreSupports = supported && solution == null && input.beams.Length > 0,
        displayAddOneLoad = !loaded,
      });
    }
  }
}
