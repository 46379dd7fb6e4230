using beamer.model.shape;

namespace ixsavo.view.crosssections.library {
  /// <summary>The library page's search filter and selected shape, as kept on the device.</summary>
  record library_page_state(library_search_filter? filter, ShapeInfo selectedShapeInfo);
}
