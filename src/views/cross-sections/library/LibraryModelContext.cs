/*
 * Holds the library's search filter and selected shape and saves both as JSON under one fixed key;
 * loadFromStore restores them.
 */
using Newtonsoft.Json;
using beamer.model.db;
using beamer.model.shape;
using static Newtonsoft.Json.JsonConvert;
using static System.Linq.Enumerable;

namespace ixsavo.view.crosssections.library {
  /// <summary>
  /// Hierarchy: LibraryModelContext
  /// </summary>
  class LibraryModelContext {
    //+++ PERSISTENCE +++

    string persistenceKey => "shape_library7_page";

    library_search_filter currentFilter;
    public library_search_filter filter { set => currentFilter = value; }

    ShapeInfo currentSelection;
    public ShapeInfo selectedShapeInfo { set => currentSelection = value; }

    public void loadFromStore() {
      var persisted = persistenceKey.restore();
      persisted.Apply(model => {
        // A stored record without a filter gets a new empty filter, and a selection that isn't a
        // ShapeInfo becomes null.
        filter = model.filter ?? new library_search_filter();

        selectedShapeInfo = model.selectedShapeInfo is ShapeInfo shape
            ? shape
            : null;
      });
    }

    public void persist() {
      // The anonymous property names must match the names loadFromStore reads back.
      SerializeObject(new {
        filter = currentFilter,
        selectedShapeInfo = currentSelection
      }).Store(persistenceKey);
    }
  }
}
