/*
 * Strokes each connection's precomputed cross-section outline. A type that hides its cross section
 * gets a thin line, and one that shows it gets an outline pen; both switch to a heavier pen when
 * the connection is being edited or selected.
 */
using jalrofen.core.config;
using jalrofen.drawing;
using System.Runtime.CompilerServices;
using frame.model.file;
using frame.view.editor.view;

namespace frame.view.editor.render;

static class DrawBeamPolygons
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void drawBeamPolygons(IGraphics g, FrameViewModel model, frame_beam_render_info[] connections,
    string? selectedConnection = null, SelectionState? selection = null)
  {
    Pen beamPen = new Pen(theme.visible.content.cgColor, 0.3);
    Pen dashedBeamPen = new Pen(theme.visible.content.cgColor, 0.3, line_style.dashed);
    Pen editingBeamPen = new Pen(theme.visible.content.cgColor, 0.9);

    Pen outlinedBeamPen = new Pen(theme.visible.content.cgColor, 0.5);
    Pen editingOutlinedBeamPen = new Pen(theme.visible.content.cgColor, 1.5);

    var selectedConnectionObj = selectedConnection != null ? model.connectionDict[selectedConnection] : null;

    connections.ForEach(t =>
    {
      var (connectionId, _, connectionTypeId, crossSectionOutline) = t;
      var connectionType = connectionTypeDict(model)[connectionTypeId];
      // Editing covers the selected connection and every other connection of the same type, so
      // picking one connection highlights its whole type.
      var isEditingConnection =
        (selectedConnection != null && connectionId == selectedConnection) ||
        (selectedConnectionObj != null &&
         selectedConnectionObj.connectionTypeID == connectionTypeId);

      // Selection counts either by connection id or by connection type id.
      var isSelected = (selection?.selection.connectedBeamIds.Contains(connectionId) ?? false) ||
                       (selection?.selection.connectionTypeIds.Contains(connectionTypeId) ?? false);

      if (!connectionType.showCrossSection)
      {
        var pen = isEditingConnection || isSelected ? editingBeamPen : beamPen;
        var dashedPen = isEditingConnection || isSelected ? editingBeamPen : dashedBeamPen;

        // A brbsBeamColumn type draws dashed unless highlighted; the editing pen is solid, so
        // highlighting drops the dashes.
        g.strokePath(connectionType.steelConfiguration switch
        {
          SteelConfigurationEnum.brbsBeamColumn => dashedPen,
          _ => pen
        }, crossSectionOutline);
      }
      else
      {
        // Types showing a cross section use the outline pens, 0.5 wide, or 1.5 when highlighted.
        var pen = isEditingConnection || isSelected ? editingOutlinedBeamPen : outlinedBeamPen;

        g.strokePath(pen, crossSectionOutline);
      }
    });
  }
}
