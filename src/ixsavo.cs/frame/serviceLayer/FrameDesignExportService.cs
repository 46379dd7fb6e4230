/*
 * Declares an internal static class with no members, so it holds no state and performs no export.
 */
using jalrofen.app.exceptions;
using jalrofen.util;
using jalrofen.filesystem;
using jalrofen.vectors;
using aldador.frame.service.api.frameserializer;
using frame.model.file;
using jalrofen.app.importExport.tabular;
using jalrofen.numerics;
using frame.service.file.excel;

namespace frame.service.api {
  internal static class FrameDesignExportService {
  }
}
