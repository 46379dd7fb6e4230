/*
 * Declares an internal static class with no members, so it draws nothing and holds no state.
 */
using frame.model.common;
using frame.model.file;
using frame.model.results;
using frame.view.editor.render.css;
using frame.view.editor.view;
using static frame.view.editor.render.EditorRender;
using jalrofen.app.exceptions;
using jalrofen.numerics;
using jalrofen.util;
using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.app.render;

namespace frame.view.editor.render {
  internal static class BeamRender {
  }
}
