/*
 * Paints the frame editor in layers: grid labels, result diagrams, the beam skeleton, node
 * circles, hinges, supports and interaction overlays, then node reactions when results exist.
 * Later calls paint over earlier ones, so the diagrams sit beneath the beams. drawDiagrams turns
 * each beam's internal-force samples into a polyline offset from the beam on screen.
 */
using beamer.common.model.tools.diagram;
using beamer.model.tools.plot;
using jalrofen.core;
using jalrofen.drawing;
using jalrofen.vectors;
using limitstate.api.contract;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.common.model.geom;
using frame.model.file;
using frame.view.editor.tools;
using jalrofen.core.config;
using ixtaro.frame.model;
using ixtaro.frame.model.analysis;
using ixtaro.geometry;
using ixtaro.numerics;
using editor = frame.view.editor;

namespace frame.view.editor.render;

static class FrameRender
{
  static double maxTargetScreenDisplacement => 1500;

  /// <summary>The largest a diagram stands off its beam, in points.</summary>
  const double diagramHeight = 40;

  /// <summary>
  /// The frame on the editor: the grid, the beams and their nodes, hinges and supports, the beam being drawn, and with
  /// results, the chosen diagram (axial, shear or moment) along each beam and the supports' reactions.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void render(IGraphics g, FrameViewModel model, Matrix worldToScreen, rectangle screen, editor.view.InteractionState state,
    frame.model.api.editor_frame_results? results, editor.view.diagram_mode? diagramMode, bool globalScaleDiagrams, jalrofen.app.user_context user)
  {
    // With no user, the current theme is used; insets are zero throughout.
    var theme = user?.theme ?? jalrofen.core.config.theme.current;
    var safeInsets = new jalrofen.view.Padding(0, 0, 0, 0);
    var nodes = model.nodeDict;
    GridRender.drawGridLabels(g, model, worldToScreen, screen, theme.ghost, safeInsets);
    if (results is { } r && diagramMode is { } mode) drawDiagrams(g, model, worldToScreen, r, mode, globalScaleDiagrams);
    SkeletonRender.drawStaticSkeleton(g, model, worldToScreen, state.selection, state.selectedConnection);
    // Node circles take half the larger side of the theme's connection rectangle as their radius.
    var radius = theme.connection().rect.size.maxDimension() / 2;
    foreach (var node in model.frame.nodes)
      g.stroke_circle(RenderUtils.screenPtForWorldNode(node, worldToScreen), radius,
        node.id == state.selectedNode || node.id == state.draggingNode ? FrameStyles.nodeDraggingColor : theme.content);
    foreach (var c in model.connections)
    {
      var (a, b) = (RenderUtils.screenPtForWorldNode(nodes[c.start], worldToScreen), RenderUtils.screenPtForWorldNode(nodes[c.end], worldToScreen));
      // A node end counts as preselected only when both the node and the hinge's connection id
      // match.
      bool preselected(string node) => state.preSelectedNode == node && state.preSelectedHing == c.id;
      // Called twice with the points swapped, so each end gets its hinge drawn facing the other
      // end.
      HingeRender.drawHingeAtEndpoint(g, a, b, c.start_hinged, preselected(c.start), state.selectedNode == c.start, worldToScreen);
      HingeRender.drawHingeAtEndpoint(g, b, a, c.end_hinged, preselected(c.end), state.selectedNode == c.end, worldToScreen);
    }
    SupportRender.drawSupports(g, model, worldToScreen, (state.selection, state.dragging), 1.0, false);
    var drawingState = (state.drawing, state.selection, state.dragging);
    NodeRender.drawHoverLink(g, worldToScreen, drawingState, nodes);
    BeamBeingDrawn.drawBeamBeingDrawn(g, state.drawing, worldToScreen, theme, model);
    NodeBeingDrawn.drawDrawingNode(g, model, worldToScreen, screen, drawingState, nodes, safeInsets);
    NodeRender.drawSelectedNodeCoordinates(g, model, worldToScreen, drawingState, nodes, screen, safeInsets);
    // Ruler labels show only while a drawing end exists, and they use default units.
    if (state.drawingEnd is { } end)
      GridRulerRender.drawLabelsOnRulers(g, screen, end.position, jalrofen.app.number_display_formatting.humanReadable,
        jalrofen.config.LightweightUserUnitsFacade.createDefaults(), theme.content, RenderUtils.screenPt(end.position, worldToScreen), safeInsets);
    // Reactions are looked up by node id; duplicate ids would make ToDictionary throw.
    if (results is { } rr) NodeRender.drawNodeReactions(g, model, worldToScreen, state.selection, rr.nodes.ToDictionary(n => n.id));
  }

  /// <summary>Each beam's internal force along it, standing off the beam on its clockwise side, scaled to the beam's
  /// largest value (or the frame's, when the diagrams share one scale).</summary>
  static void drawDiagrams(IGraphics g, FrameViewModel model, Matrix worldToScreen, frame.model.api.editor_frame_results results, editor.view.diagram_mode mode, bool globalScale)
  {
    // Any mode other than axial or shear plots the moment.
    double valueOf((double position, double axial, double shear, double moment) p) =>
      mode switch { editor.view.diagram_mode.axial => p.axial, editor.view.diagram_mode.shear => p.shear, _ => p.moment };
    var diagrams = results.beams.Where(b => b.results.plots?.internalForces != null).ToDictionary(b => b.id, b => b.results.plots.Value.internalForces);
    // This is the largest absolute value over all beams, or 0 when no beam has diagrams.
    var frameMax = diagrams.Values.SelectMany(d => d).Select(p => Math.Abs(valueOf(p))).DefaultIfEmpty(0).Max();
    var pen = new Pen(FrameStyles.diagramColor, 1.5);
    foreach (var c in model.connections)
    {
      // A diagram needs at least two samples to form a line.
      if (!diagrams.TryGetValue(c.id, out var diagram) || diagram.Length < 2) continue;
      var (a, b) = (RenderUtils.screenPtForWorldNode(model.nodeDict[c.start], worldToScreen), RenderUtils.screenPtForWorldNode(model.nodeDict[c.end], worldToScreen));
      var max = globalScale ? frameMax : diagram.Select(p => Math.Abs(valueOf(p))).Max();
      // A zero largest value or coincident end points would divide by zero, so such beams draw
      // nothing.
      if (max < 1e-9 || (b - a).length == 0) continue;
      // The last sample's position is taken as the beam length; the normal is the unit clockwise
      // perpendicular of the screen segment.
      var (length, normal) = (diagram[^1].position, (b - a).CW()!.Value.unit);
      // For example, with length 4, a sample at position 2 with value -50 and max 100 maps halfway
      // from a to b, then -20 points along the normal.
      point at((double position, double axial, double shear, double moment) p) =>
        a.lerp(b, length == 0 ? 0 : p.position / length) + normal * (valueOf(p) / max * diagramHeight);
      // The outline starts at a, runs through the samples and returns to b, so the diagram closes
      // onto the beam at both ends.
      var outline = diagram.Zip(diagram.Skip(1), (p, q) => (at(p), at(q)))
        .Prepend(((point)a, at(diagram[0]))).Append((at(diagram[^1]), (point)b));
      g.strokePath(pen, new path(outline));
    }
  }

}
