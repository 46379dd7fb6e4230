using jalrofen.procx.renderers;
using frame.model.file;
using frame.model.solver;
using static jalrofen.util.BasicMath;
using jalrofen.app.exceptions;
using aldador.frame.service.api.frameserializer;
using frame.service.api;
using frame.model.results;
using frame.service.impl;
using frame.view.editor.view;
using static aldador.frame.service.api.ServiceLayer;
using jalrofen.util;
using ixsavo.model.design.combination;
using ixsavo.model.design.loads;
using ixsavo.model.design.verification;
using ixsavo.model.design;
using jalrofen.procx.purgers;

using frame.model.common;
namespace frame.service.api {
  internal static class FrameInputTransformer {}
}
