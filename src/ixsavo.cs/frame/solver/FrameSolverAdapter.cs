using jalrofen.app.render;
using jalrofen.config;
using jalrofen.numerics;
using frame.model.common;
using frame.model.results;
using frame.model.solver;
using static aldador.frame.service.api.ServiceLayer;
using ixtaro.frame.model;
using static jalrofen.util.BasicMath;
using frame.service.api;
using jalrofen.procx.computedVariables;
using jalrofen.procx.renderers;
using frame.model.file;

namespace frame.service.api {
  internal class FrameSolverAdapter {
  }
}
