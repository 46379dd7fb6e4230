/*
 * Renders one shape row: a small read-only diagram, a geometry text line under it and a colloquial
 * description along the bottom. receiveProps fills the labels from a ShapeInfo. LayoutSubviews
 * places the labels and installs a layer that draws a material tag and a database label. recycle
 * blanks the cell so the list can reuse it for another row, and selection and hover changes
 * restyle its backgrounds and text colors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using beamer.model.db;
using beamer.model.shape;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using jobman;
using ixsavo.model.limitchecks;
using ixsavo.view.components;
using static System.Math;
using static beamer.model.db.number_property_value;
using static ixsavo.model.limitchecks.check_percentages;

namespace ixsavo.view.crosssections.library {
  /// <summary>
  /// Hierarchy: LibraryGeometryCell
  /// └─ ReadOnlyCrossSectionView
  /// </summary>
  class LibraryGeometryCell : PortableCellView {
    ReadOnlyCrossSectionView iconView;
    PortableLabelView leftLabel;
    PortableLabelView bottomLeftLabel;
    PortableLabelView rightLabel1;

    jalrofen.core.config.theme theme => jalrofen_theme.Instance;
    jalrofen.drawing.color unselectedBackground;

    /// <summary>
    /// Read by GeometryListView's press action to find which shape this row shows.
    /// </summary>
    internal volatile ShapeInfo rowData;
    color? materialColor;
    string materialLabel;
    string dbLabel;
    double tagsRight;
    double tagsTop;
    check_percentages? scores;

    public override void recycle() {
      iconView.unlink();
      iconView.clear();
      rowData = default;
      materialColor = default;
      materialLabel = dbLabel = default;
      tagsRight = tagsTop = default;
      leftLabel.Text = rightLabel1.Text = bottomLeftLabel.Text = null;

      HideFromDisplay();
    }

    public void receiveProps(ShapeInfo model, in int index, shape_property_key? displayColumn, LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation) {
      rowData = model;

      // A null model leaves the icon as recycle left it and nulls every label.
      if (model is not null) {
        iconView.Diagram = model.model;
        iconView.link();
        iconView.uncompress(userUnits);
      }

      var fmt = new ValueFormat { x = notation, y = userUnits, digits = 3 };
      leftLabel.Text = model is null ? null : shape_listing_texts.render_geometry_data(model, displayColumn ?? ShapeInfo.optimized_column, fmt);
      bottomLeftLabel.Text = model is null ? null : shape_listing_texts.colloquial_text_for(model.contents);
      // Looks up P, Ax and Sy in that order. A missing name yields the default pair, which the
      // Where drops, so a shape with only P and Sy gives two formatted values joined by ", ". A
      // present key with a null value formats a new empty value.
      rightLabel1.Text = model is null ? null : new[] { "P", "Ax", "Sy" }.Select(name => model.properties.FirstOrDefault(kvp => kvp.Key.name == name))
          .Where(x => x.Equals(default(KeyValuePair<NLPropertyDescription, NumberPropertyValue?>)) == false)
          .Select(row => ValueFormatting.format(row.Value ?? new(), fmt))
          .joined_by(", ");
    }

    /// <summary>
    /// Only stores the scores; LayoutSubviews uses them to narrow the bottom label.
    /// </summary>
    public void receiveProps(in ShapeInfo model, check_percentages? scores) {
      this.scores = scores;
    }

    public override void create() {
      add(iconView = new ReadOnlyCrossSectionView(), leftLabel = new PortableLabelView(),
          bottomLeftLabel = new PortableLabelView(), rightLabel1 = new PortableLabelView());
    }

    public override void style() {
      iconView.userContext = mobile_context.Instance;
      iconView.HasDataToRender = true;
      iconView.CanBeHoveredOrPressed = false;
      iconView.PreserveComputedAspectRatio = true;
      iconView.InsetPercent = .4f;
      rightLabel1.visible = false;    // Not useful enough yet.
      bottomLeftLabel.textRenderingMode = TextRenderingMode.auto;
      leftLabel.font = leftLabelFont;
      bottomLeftLabel.font = bottomLabelFont;
    }

    public override void LayoutSubviews() {

      // The icon is 1.4 times as wide as the row is tall, for example 70 for a 50-high row.
      var iconWidth = BoundsRect.height * 1.4;
      const double padding = 16;
      // Rows wider than 190 are inset by half of two paddings plus the icon width, for example (32
      // + 70) / 2 = 51. Narrower rows are inset by 8.
      var verticalCenter = frame.inset(outerEdgeInset: (frame.width > 190 ? (padding * 2 + iconWidth) : padding) / 2).top;

      const double lowercase_height = 12;
      const double capital_height = 16;
      const double text_height = lowercase_height * 2;

      iconView.frame = BoundsRect.withSize(iconWidth, BoundsRect.height).withCenter(verticalCenter - text_height/2);
      // The label's bottom sits 2 points below the icon's bottom, which is half the gap between
      // the capital and lowercase heights.
      leftLabel.frame = BoundsRect.withHeight(height: capital_height).atBottomEdge(
          iconView.frame.bottom + (capital_height - lowercase_height) / 2);

      bottomLeftLabel.frame = BoundsRect.withHeight(height: lowercase_height)
          .atBottomEdge(BoundsRect.bottom - lowercase_height / 2);
      // The width left beside the icon and three paddings, for example 300 - 70 - 48 = 182.
      var maxWidth = (frame.width - iconWidth - (padding * 3));

      // When scores are present, the bottom label shrinks to maxWidth times safety, rounded to 3
      // places, if that is narrower. For example, 182 × 0.5 = 91.
      if (scores is check_percentages val) {
        bottomLeftLabel.frame = bottomLeftLabel.frame.withWidth(
            Min(bottomLeftLabel.frame.width, (double)((maxWidth * val.safety).Round(precision: 3))));
      }

      // The closure reads tagsRight when it draws, so the value assigned just below takes effect.
      // It leaves the fill color set to the theme foreground.
      leftLabel.layer = (g, __, y, ___, ____) => {
        if(materialColor is jalrofen.drawing.color color) {
          g.setFillColor(color);
          g.fillRoundRect(tagsRight, y - lowercase_height / 2, 20, lowercase_height, lowercase_height / 4, lowercase_height / 4);
        }

        g.setFillColor(theme.foreground_80percent);

        g.setFontAndSize(bottomLeftLabel.font.name, bottomLeftLabel.font.size / 2);
        g.drawAnchoredText(new point(tagsRight + 10, y - 2), PortableLabelView.center, dbLabel);

        g.setFillColor(theme.foreground);
      };

      tagsRight = frame.right - (padding / 4);
      tagsTop = frame.top + (padding / 4);
    }

    public override void setSelected(bool value) {
      base.setSelected(value);
      applyStyling();
    }

    public override void setHover(bool value) {
      base.setHover(value);
      applyStyling();
    }

    void applyStyling() {
      iconView.Background = Selected ? theme.highlight_fill : (Hover ? theme.secondaryFillColor : unselectedBackground);
      leftLabel.foreground = theme.foreground;
      bottomLeftLabel.foreground = Selected ? theme.foreground : (Hover ? theme.foreground_70percent : theme.foreground_50percent);
      rightLabel1.foreground = theme.foreground;
    }

    Font leftLabelFont => theme.smallBodyFont;

    Font bottomLabelFont => userContext == mobile_context.Instance
        ? theme.smallBodyFont.withItalic() : theme.smallBodyFont;

    public override void paint(IGraphics g) {
      base.paint(g);
      var line = theme.secondaryFillColor;
      g.setStrokeColor(line);
      // Draws the bottom and right separator lines, each offset half a point inward.
      g.strokeLine(frame.bottom_left - new point(1, 0.5), frame.bottom_right - new point(2, 0.5));
      g.strokeLine(frame.top_right - new point(0.5, 2), frame.bottom_right - new point(0.5, 3));
      if (CentralityDebug.ShowTestScores) {
        g.setFillColor(Red);

        var notJustTheEdge = frame.inset(DockDirection.right, 8).inset(DockDirection.bottom, 4);
        var oneThirdAlong = notJustTheEdge.inset(DockDirection.right, notJustTheEdge.width * 2 / 3);

        g.fillRect(notJustTheEdge);

        // Over the red bar, a second bar is drawn whose width is condition times the inset
        // region's width, for example half of it at 0.5.
        if (scores?.condition is double condition)
          g.fillRect(oneThirdAlong with { width = oneThirdAlong.width * condition });
      }
    }
  }
}
