/*
 * Declares two static drawing methods with empty bodies, so calls draw nothing. drawBeamBeingDrawn
 * takes the graphics target, a drawing state, a world-to-screen matrix, a theme and the model.
 * drawDrawingNode also takes the screen rectangle, a tuple of drawing, selection and dragging
 * state, nodes looked up by string key, and safe insets.
 */
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.app.importExport.prorves;
using jalrofen.numerics;
using jalrofen.config.boundaryConditions;
using aldador.frame.service.api.frameserializer;
using frame.model.file;
using frame.view;
using frame.view.app;
using frame.view.controller;
using frame.view.editor.controller;
using frame.view.editor.view;
using frame.view.editor.view.tool;
using beamer.view.editor.render.support;
using frame.view.editor.render.primitives;
using frame.view.editor.render.support;

using static frame.view.editor.render.EditorRender;
using jalrofen.app.render;

namespace frame.view.editor.render {
  internal static class DrawingModeRender {
    public static void drawBeamBeingDrawn(IGraphics g, DrawingState state, Matrix worldToScreen, jalrofen.core.config.theme theme, FrameViewModel model)
    {
        }

    public static void drawDrawingNode(IGraphics g, FrameViewModel model, Matrix worldToScreen, rectangle screenRectangle, (DrawingState, SelectionState, DraggingState) state, Dictionary<string, frame_node> nodesLookup, Padding safeInsets)
    {
        }
  }
}
