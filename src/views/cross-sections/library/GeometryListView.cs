/*
 * Lists library shapes as LibraryGeometryCell rows. Pressing a row records its shape as the
 * selection in the shared LibraryModelContext and persists that context at once. Units and
 * notation are held here and handed to each cell when it is styled.
 */
using System;
using beamer.model.db;
using beamer.model.shape;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.model.limitchecks;

namespace ixsavo.view.crosssections.library {
  /// <summary>
  /// Hierarchy: GeometryListView
  /// └─ LibraryGeometryCell[n]
  /// </summary>
  class GeometryListView : PortableListView<string, ShapeInfo> {
    jalrofen.app.number_display_formatting currentNotation;
    public jalrofen.app.number_display_formatting notation { set => currentNotation = value; }
    LightweightUserUnitsFacade currentUnits;
    public LightweightUserUnitsFacade units { set => currentUnits = value; }

    LibraryModelContext context;
    public LibraryModelContext modelContext { set => context = value; }

    string category;
    public string sectionTypeCategory { set => category = value; }

    Func<ShapeInfo, ixsavo.model.limitchecks.check_percentages?> evaluateShape;
    public Func<ShapeInfo, check_percentages?> tryEvaluateShape { set => evaluateShape = value; }

    jalrofen.core.config.theme currentTheme;
    theme theme { set => currentTheme = value; }

    color headerBackground;
    public color headerBackgroundColor { set => headerBackground = value; }

    public override void wireEvents() {
      // modelContext must be set before any row is pressed, since the press action writes to it.
      // The layer delegate forwards drawing to the list's own layer only when one is set.
      RowCreated = (list, __) => new LibraryGeometryCell {
        layer = (x, d, y, w, h) => list.layer?.Invoke(x, d, y, w, h),
        pressAction = cell => ((LibraryGeometryCell)cell).rowData.Apply(data => {

          context.selectedShapeInfo = data;
          context.persist();
        })
      };

      // Passing null as the display column makes the cell fall back to ShapeInfo.optimized_column.
      RowStyled = (list, row, data, i) => ((LibraryGeometryCell)row).receiveProps(data, i, null,
          currentUnits, currentNotation);
    }

    public override void unwireEvents() {
      base.unwireEvents();
    }

    public GeometryListView() {
    }
  }
}
