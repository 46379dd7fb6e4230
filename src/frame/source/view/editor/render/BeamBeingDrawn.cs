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
using jalrofen.vectors;
using static frame.view.editor.render.SkeletonRender;

namespace frame.view.editor.render;

static class BeamBeingDrawn
{
  public static void drawBeamBeingDrawn(IGraphics g, DrawingState state, Matrix worldToScreen, theme theme, FrameViewModel model)
  {
  }
}
