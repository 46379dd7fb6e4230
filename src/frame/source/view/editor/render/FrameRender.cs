using beamer.common.model.tools.diagram;
using beamer.model.tools.plot;
using jalrofen.core;
using jalrofen.drawing;
using jalrofen.vectors;
using limitstate.api.contract;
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

}
