/*
 * Turns the editor's FrameViewModel into the solver's frame_input. Nodes keep model order and
 * become solver nodes with SI positions, rounded restraints and their point loads. Each connection
 * becomes a beam that refers to its nodes by their index in that order. Stiffness and member loads
 * come from model.beams, each entry converted by BeamSolverModelAdapter. Entries are paired with
 * connections by position, so the i-th beam entry must belong to the i-th connection, and there
 * must be at least as many entries as connections.
 */
using System.Linq;
using jalrofen.procx.renderers;
using frame.model.file;
using frame.model.solver;
using static jalrofen.util.BasicMath;
using jalrofen.app.exceptions;
using aldador.frame.service.api.frameserializer;
using frame.service.api;
using frame.model.results;
using frame.service.impl;
using frame.view.editor.view;
using static aldador.frame.service.api.ServiceLayer;
using jalrofen.util;
using ixsavo.model.design.combination;
using ixsavo.model.design.loads;
using ixsavo.model.design.verification;
using ixsavo.model.design;
using jalrofen.procx.purgers;

using frame.model.common;
namespace frame.service.api {
  internal static class FrameInputTransformer {
    static ixtaro.numerics.NumericValue nv(double value) => new(value, 0);

    /// <summary>
    /// The frame as the solver takes it (SI): its nodes in order with their supports and loads, each connection as a beam
    /// between them with its member's stiffness (E, A, I) and its member's loads along it.
    /// </summary>
    public static ixtaro.frame.model.frame_input toFrameInput(FrameViewModel model) {
      // Maps each node id to its position in model.frame.nodes. A duplicate id makes ToDictionary
      // throw, and a connection naming an unknown id throws at index[...] below.
      var index = model.frame.nodes.Select((n, i) => (n.id, i)).ToDictionary(e => e.id, e => e.i);
      // Clamps the constraint to [0, 1] and rounds half to even. So 0.7 and 2 count as restrained,
      // while 0.5 and 0.3 do not.
      bool restrained(double constraint) => System.Math.Round(System.Math.Clamp(constraint, 0, 1)) == 1;
      // The cast throws if a beam entry's Item1 is not a BeamAnalysisFile.
      var members = model.beams.Select(b => ixsavo.calculation.BeamSolverModelAdapter.toSolverInput(
        ixsavo.calculation.BeamSolverModelAdapter.setupOf((BeamAnalysisFile)b.Item1))).ToArray();
      return new ixtaro.frame.model.frame_input {
        nodes = model.frame.nodes.Select(n => new ixtaro.frame.model.node {
          x = ixsavo.calculation.BeamSolverModelAdapter.si(n.position.x), y = ixsavo.calculation.BeamSolverModelAdapter.si(n.position.y),
          restraintX = restrained(n.constrainX), restraintY = restrained(n.constrainY), restraintZRotation = restrained(n.constrainRotationZ),
          fx = n.forceX, fy = n.forceY, momz = n.momentZ,
        }).ToArray(),
        beams = model.connections.Select((c, i) => new beam_input {
          node0 = index[c.start], node1 = index[c.end], hinge0 = c.start_hinged, hinge1 = c.end_hinged,
          E = nv(members[i].E), area = nv(members[i].A), I = nv(members[i].I),
        }).ToArray(),
        loads = members.Select(m => m.loads).ToArray(),
      };
    }
  }
}
