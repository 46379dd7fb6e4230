using jalrofen.app.render;
using jalrofen.config;
using jalrofen.numerics;
using frame.model.file;
using frame.model.results;
using frame.model.solver;
using static aldador.frame.service.api.ServiceLayer;
using jalrofen.util;
using frame.service.api;
using ixtaro.frame.model;

namespace frame.service.api {
  internal static class FrameResultsTransform {

    private const int plotPointCount = 50;
  }
}
