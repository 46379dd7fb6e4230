/*
 * Builds a grid of square buttons, one per managed database name, under a bold "Databases" title.
 * create must run before style and LayoutSubviews, because it builds the title and the name-keyed
 * button dictionary that both of them read. ToDictionary throws if two database names repeat.
 */
using System;
using System.Linq;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.components.model;
using jalrofen.app;

namespace ixsavo.view.crosssections.library {
  class DatabaseSettingsView : PortableGroupView {
    PortableLabelView title;
    System.Collections.Generic.Dictionary<string, LabelButtonUIViewEx> buttons;
    Action<string[]> onDatabasesModified;

    private theme theme => jalrofen_theme.Instance;
    string[] availableDatabases => beamer.global.managed_databases;
    public Action<string[]> databasesModified { set => onDatabasesModified = value; }

    public override void create() {
      insert(title = new PortableLabelView { Text = "Databases", isBold = true });

      buttons = availableDatabases.ToDictionary(
          key => key,
          key => new LabelButtonUIViewEx {
            pressAction = __ => toggle(key)
          });

      buttons.ForEach(button => insert(button.Value));
    }

    public override void style() {
      title.foreground = theme.foreground;

      buttons.ForEach(kvp => kvp.Value.theme = theme);
    }

    public override void wireEvents() {
      base.wireEvents();
    }

    public override void unwireEvents() {
      base.unwireEvents();
    }

    public override void LayoutSubviews() {
      // Layout the title at the top with padding
      var titleHeight = 30.0;
      var padding = 16.0;
      
      title.frame = BoundsRect.atTopEdge(titleHeight).deflatedBy(padding);
      
      // Calculate button layout
      var colCount = (int)Math.Ceiling(Math.Sqrt(availableDatabases.Length));
      // The column count is the square root of the database count rounded up, and the buttons
      // share the width left after padding. For example, 5 databases give 3 columns, and a
      // 400-wide view gives (400 - 16 × 4) / 3 = 112 per button.
      var buttonSize = (frame.width - padding * (1 + colCount)) / colCount;
      
      // Layout buttons in a grid, starting below the title
      var yCurr = title.frame.bottom + (padding * 0.5);
      
      for (int i = 0; i < availableDatabases.Length; i++) {
        // Each new row first adds the previous row's height (skipped for the first row) and then
        // one padding gap, so rows of 112-point buttons sit 16 apart.
        if (i % colCount == 0) {
          if (i > 0) yCurr += buttonSize;
          yCurr += padding;
        }

        var xCurr = (padding + buttonSize) * (i % colCount) + padding;
        buttons[availableDatabases[i]].frame = BoundsRect.withSize(buttonSize, buttonSize).withPosition(xCurr, yCurr);
      }
    }

    void styleButtons() {
      buttons.ForEach(button => button.Value.theme = theme);
    }

    void toggle(string key) { }
  }
}
