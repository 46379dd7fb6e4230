/*
 * Draws only the connections whose type hides its cross section, each stroked in two passes. A
 * 1.5-wide line in the background color goes down first, then a 0.5-wide content line on top,
 * dashed for the brbsBeamColumn type.
 */
using beamer.common.model.polygons;
using beamer.view.render;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using System.Runtime.CompilerServices;
using frame.model.file;
using frame.view.editor.selectables.geom;
using frame.view.editor.view;
using static beamer.common.render.BeamSprite;

namespace frame.view.editor.render;

static class DrawBeamsWithoutPolygons
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void drawBeamsWithoutCrossSection(IGraphics g, FrameViewModel model,
    frame_beam_render_info[] connections, string? selectedConnection = null,
    SelectionState? selection = null)
  {

    var selectedConnectionObj = selectedConnection != null ? model.connectionDict[selectedConnection] : null;

    Pen crossSectionlessOutlinedBeamPen = new Pen(theme.visible.bg.cgColor, 1.5);
    Pen crossSectionlessDashedBeamPen = new Pen(theme.visible.content.cgColor, 0.5, line_style.dashed);
    Pen crossSectionlessBeamPen = new Pen(theme.visible.content.cgColor, 0.5);

    connections.ForEach(a =>
    {
      var connection = a.connectionId;
      var type = connectionTypeDict(model)[a.connectionTypeId];
      // Types that show a cross section are skipped here.
      if (type.showCrossSection) return;

      // Editing matches the selected connection or any connection sharing its type; selection
      // matches by id or by type id.
      var isEditingConnection =
        (selectedConnection != null && connection == selectedConnection) ||
        (selectedConnectionObj != null &&
         selectedConnectionObj.connectionTypeID == a.connectionTypeId);
      var isSelected = (selection?.selection.connectedBeamIds.Contains(connection) ?? false) ||
                       (selection?.selection.connectionTypeIds.Contains(a.connectionTypeId) ?? false);

      var isDashed = type.steelConfiguration == SteelConfigurationEnum.brbsBeamColumn;

      // The pens are shared across iterations, so alpha is set again for each connection before
      // its stroke: full when highlighted and 0.25 otherwise, which fades the rest behind the
      // edited ones.
      crossSectionlessBeamPen.alpha = isEditingConnection || isSelected
        ? 1
        : 0.25;
      crossSectionlessDashedBeamPen.alpha = isEditingConnection || isSelected
        ? 1
        : 0.25;

      // The wider background pass goes first so the thinner line paints over it.
      g.strokePath(crossSectionlessOutlinedBeamPen, a.crossSectionOutline);
      g.strokePath(isDashed ? crossSectionlessDashedBeamPen : crossSectionlessBeamPen, a.crossSectionOutline);
    });
  }
}
