/*
 * Declares an empty static class in the render namespace; it has no members and draws nothing.
 */
using jalrofen.drawing;
using System.Runtime.CompilerServices;
using beamer.common.model;
using beamer.common.model.polygons;
using beamer.common.render;
using beamer.view.render;
using frame.model.file;
using frame.view.editor.view;
using jalrofen.vectors;
using ixtaro.frame.model;
using ixtaro.numerics;

namespace frame.view.editor.render;

static class BeamRenderInfos
{
}
