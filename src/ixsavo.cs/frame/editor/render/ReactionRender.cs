/*
 * Declares three static methods, for Fx, Fy and Mz. Each takes a graphics target, a nullable value
 * with units, a screen point, a pen, the user's units and number formatting. All three bodies are
 * empty, so calls draw nothing.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using frame.model.api;
using jalrofen.app;
using jalrofen.app.importExport.prorves;
using jalrofen.numerics;
using ixtaro.numerics;
using jalrofen.config.boundaryConditions;
using aldador.frame.service.api.frameserializer;
using frame.model.file;
using frame.model.results;
using frame.view.app;
using frame.view.editor.render.css;
using frame.view.editor.render.primitives;
using frame.view.editor.render.support;
using jalrofen.app.widget.progressbar;
using frame.service.api;
using static frame.service.api.ServiceLayer;
using frame.model.solver;
using ixtaro.frame.model;
using frame.view.editor.view;
using static frame.view.editor.render.EditorRender;
using jalrofen.app.exceptions;
using jalrofen.app.render;
using frame.view.editor.controller;
using static frame.view.editor.controller.FrameEditor;
using frame.view.editor.view.tool;
using jalrofen.config;
using beamer.common.render;

namespace frame.view.editor.render {
  internal static class ReactionRender {
    /// <summary>
    /// Expression-bodied, so every read builds a new color from fixed RGB channels and the name
    /// "darkRed".
    /// </summary>
    private static color labelColor => new(r:157, g:7, b:7, name:"darkRed");

    /// <summary>
    /// val may be null. FrameResultsTransform's reaction helper yields null for a direction that is
    /// not restrained, so a caller passing node reactions passes null there.
    /// </summary>
    public static void maybeDrawFx(IGraphics g, value_with_units? val, Vector screenPt, Pen pen, LightweightUserUnitsFacade units, number_display_formatting format)
    {
            }

    public static void maybeDrawFy(IGraphics g, value_with_units? val, Vector screenPt, Pen pen, LightweightUserUnitsFacade units, number_display_formatting format)
    {
            }

    public static void maybeDrawMz(IGraphics g, value_with_units? val, Vector screenPt, Pen pen, LightweightUserUnitsFacade units, number_display_formatting format)
    {
        }
  }
}
