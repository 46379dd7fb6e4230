using System;
using System.Linq;
using ixtaro.numerics;
using frame.model.api;
using jalrofen.app.render;
using jalrofen.config;
using jalrofen.numerics;
using frame.model.file;
using frame.model.results;
using frame.model.solver;
using static aldador.frame.service.api.ServiceLayer;
using jalrofen.util;
using frame.service.api;
using ixtaro.frame.model;

namespace frame.service.api {
  internal static class FrameResultsTransform {

    /// <summary>
    /// Intervals, not points: positions run k = 0..50, so 51 samples including both ends.
    /// </summary>
    private const int plotPointCount = 50;

    /// <summary>
    /// Reactions exist only in restrained directions; elsewhere null.
    /// </summary>
    static value_with_units? reaction(bool restrained, ixtaro.numerics.NumericValue value, ixtaro.numerics.unit_info units) =>
      restrained ? value_with_units.fromDouble(value.value, units) : null;

    /// <summary>The solution as the editor shows it: each node's reactions and displacements, each beam's internal forces
    /// along it, and each member's beam design for its beam editor.</summary>
    public static editor_frame_results toEditorResults(FrameViewModel model, frame_input input, frame_solution solution) {
      // The solver works in SI, so its values are labelled newtons, newton-metres and metres.
      var (newtons, newtonMetres, metres) = (ForceUnits.Newton.key, MomentUnits.NewtonMeter.key, LengthUnits.Meter.key);
      return new editor_frame_results {
        nodes = model.frame.nodes.Select((n, i) => new editor_node_results {
          id = n.id,
          reactions = (reaction(input.nodes[i].restraintX, solution.nodes[i].fx, newtons), reaction(input.nodes[i].restraintY, solution.nodes[i].fy, newtons),
            reaction(input.nodes[i].restraintZRotation, solution.nodes[i].mz, newtonMetres)),
          displacements = (value_with_units.fromDouble(solution.nodes[i].dx.value, metres), value_with_units.fromDouble(solution.nodes[i].dy.value, metres)),
        }).ToArray(),
        beams = model.connections.Select((c, i) => (c.id, new editor_beam_results {
          plots = new editor_beam_plots { internalForces = internalForces(solution.beams[i], input.loads[i]) }
        })).ToArray(),
        results1ds = model.beamEntries.Select(e => (e.key, e.analysis)).ToArray(),
      };
    }

    /// <summary>
    /// Axial force (tension positive), shear and moment (sagging positive) at points along the beam, from its start's end
    /// forces and the loads between: the beam's left part in equilibrium.
    /// </summary>
    static (double position, double axial, double shear, double moment)[] internalForces(beam_solution beam, beam_load[] loads) {
      // The start end's forces are the base; loads before the cut are added on.
      var (length, start) = (beam.length.value, beam.reactions._0);
      return Enumerable.Range(0, plotPointCount + 1).Select(k => {
        var x = length * k / plotPointCount;
        // At x = 0 the moment is -mz of the start; each start force fy adds fy·x.
        double px = start.fx.value, py = start.fy.value, moment = x * start.fy.value - start.mz.value;
        void force(double at, double fx, double fy) {
          px += fx;
          py += fy;
          // A force at position at adds fy times its lever arm x − at.
          moment += fy * (x - at);
        }
        foreach (var load in loads)
          switch (load) {
            // A point load exactly at the cut counts (<=), so its jump shows at that sample.
            case beam_force_load p when p.position.value <= x: force(p.position.value, p.valueX.value, p.valueY.value); break;
            case beam_moment_load m when m.position.value <= x: moment -= m.magnitude.value; break;
            // Strictly before the cut, so at x equal to its start nothing is added yet.
            case beam_distributed_load d when d.position.value < x:
              // the load up to the cut, linear between its ends, as three points (Simpson: exact for its moment)
              var (a, b) = (d.position.value, Math.Min(d.position2.value, x));
              double along(double s, double v1, double v2) => v1 + (v2 - v1) * (s - d.position.value) / (d.position2.value - d.position.value);
              // Weights 1, 4, 1 times (b − a)/6: a uniform 2 over 0..3 gives 1, 4, 1 at 0, 1.5, 3,
              // total 6 = 2·3.
              foreach (var (s, w) in new[] { (a, 1.0), ((a + b) / 2, 4.0), (b, 1.0) })
                force(s, w * (b - a) / 6 * along(s, d.valueX.value, d.valueX2.value), w * (b - a) / 6 * along(s, d.valueY.value, d.valueY2.value));
              break;
          }
        // px is negated to make tension positive.
        return (x, -px, py, moment);
      }).ToArray();
    }
  }
}
