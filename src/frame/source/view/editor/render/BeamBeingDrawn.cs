/*
 * Draws the dashed preview line of a beam once both of its endpoints are known. Each endpoint
 * follows the node it names, when there is one.
 */
using beamer.view.tools.cutProposal;
using frame.view.editor.tools.cliptool;
using jalrofen.core.config;
using jalrofen.drawing;
using System.Runtime.CompilerServices;
using beamer.common.model.geom;
using beamer.common.model.polygons;
using frame.model.file;
using frame.view.editor.selectables.geom;
using frame.view.editor.tools;
using frame.view.editor.view;
using jalrofen.vectors;
using static frame.view.editor.render.SkeletonRender;

namespace frame.view.editor.render;

static class BeamBeingDrawn
{
  public static void drawBeamBeingDrawn(IGraphics g, DrawingState state, Matrix worldToScreen, theme theme, FrameViewModel model)
  {
    if (state?.drawingStart is not { } start || state.drawingEnd is not { } end) return;
    // An endpoint naming a node found in nodeDict is placed at that node's screen point; otherwise
    // its own location is projected.
    point at((string a, vector_with_units loc) e) => e.a != null && model.nodeDict.TryGetValue(e.a, out var node)
      ? frame.view.editor.render.RenderUtils.screenPtForWorldNode(node, worldToScreen)
      : frame.view.editor.render.RenderUtils.screenPt(e.loc, worldToScreen);
    // Width 2, dashes 6 on and 4 off, in the theme's editing color.
    g.strokePath(new Pen(theme.editing(), 2.0, line_style.dashed, [6.0, 4.0]), new path([(at(start), at(end))]));
  }
}
