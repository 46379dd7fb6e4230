/*
 * Strokes a short stub at each end of every connection in screen space, with a pen chosen by
 * editing and selection. The local line function builds each stub from one end toward the other,
 * starting where the ray enters a ring 1.5 times the node radius. It then either runs to just
 * before an existing beam's rectangle or forms a two-segment bracket across the ray.
 */
using System.Collections.Generic;
using System.Linq;
using jalrofen.app;
using beamer.view.tools.cutProposal;
using frame.view.editor.tools.chiralform;
using jalrofen.core.config;
using jalrofen.drawing;
using System.Runtime.CompilerServices;
using frame.model.file;
using frame.view.editor.view;
using jalrofen.vectors;
using ixtaro.frame.model;

namespace frame.view.editor.render;

static class SkeletonRender
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void drawStaticSkeleton(IGraphics g, FrameViewModel model, Matrix worldToScreen,
    SelectionState? selection, string? selectedConnection)
  {
    // Pen indices: 0 is the highlight background, 1 the thin background, 2 the editing color.
    Pen[] penBg = new[]
    {
      new Pen(theme.visible.bgHighlight.cgColor, 0.9, line_style.solid),
      new Pen(theme.visible.bg.cgColor, 0.45, line_style.solid),
      new Pen(theme.visible.editing().cgColor, 0.9, line_style.solid)
    };

    var nodesLookup = model.nodeDict;
    var selectedConnectionObj = selectedConnection != null ? model.connectionDict[selectedConnection] : null;


      model.connections.ForEach(connection =>
    {
      var startNode 
       = nodesLookup[connection.start];
      var endNode 
       = nodesLookup[connection.end];
      var start = RenderUtils.worldPt(startNode.position);
      var end = RenderUtils.worldPt(endNode.position);

      // Both tests compare ids, so editing means this is the selected connection.
      var isEditingConnection = (selectedConnection != null && connection.id == selectedConnection) ||
                                (selectedConnectionObj != null &&
                                 selectedConnectionObj.id == connection.id);

      var isSelected = selection?.selection.connectedBeamIds.Contains(connection.id) == true;

      // Editing wins over selection, and every other case uses pen 0, so pen 1 marks a selected
      // connection that is not being edited.
      var penNumber = 
        (isSelected, selectedConnection,isEditingConnection) switch
        {
          (_, _, true) => 2,
          (true, _, _) => 1,
          (_, not null, _) => 0,
          (_, null, not true) => 0
        };

      var pen = penBg[penNumber];

      // The setback is 25 screen points converted to world units; at scaling 2 it is 12.5.
      var startPathParts = line(start, end, 25 / worldToScreen.scaling,worldToScreen);
      var endPathParts = line(end, start, 25 / worldToScreen.scaling,worldToScreen);
   
      // ToHashSet drops segments that come out identical from both ends.
      var renderPath = new path(
        startPathParts
          .Concat(endPathParts)
          .ToHashSet().ToList());
      g.strokePath(pen, renderPath);
    });

    return;

    IEnumerable<(point, point)> line(point start, point end, double setback,Matrix worldToScreen)
    {
      var ray = new ray(start, end).translatedBy(modelname.eps);
      // The node radius is converted from screen to world units in the same way as the setback.
      var radius = theme.visible.connection( ).rect.size.maxDimension() / 2 / worldToScreen.scaling;
      var startHole = new circle(start, radius * 1.5);
      var existingBeam = ixtaro.frame.selection.dom.existingBeamBetween(model, start.vector, end.vector);
      point startPathStart, startPathEnd; // start connection
      {
        startPathStart = ray.entry(startHole, out _);
        if (existingBeam != null)
        {
          // Stops the setback distance short of where the ray enters the existing beam's
          // rectangle.
          startPathEnd = ray.entry(existingBeam.rect, out _).translatedBy(-ray.direction * setback);
        }
        else
        {
          // xx runs along the ray and yy is its clockwise perpendicular. The bracket spans from
          // setback on one side of the hole entry to setback on the other, then to the projection
          // of the hole shifted setback along the ray.
          var startRectBeingDrawn = new { xx = ray.direction, yy = ray.direction.CW()!.Value };

          startPathStart = ray.entry(startHole, out _).translatedBy(-startRectBeingDrawn.yy * setback);
          var startPathMidEnd = ray.entry(startHole, out _).translatedBy(startRectBeingDrawn.yy * setback);
          startPathEnd = ray.projection(startHole.translatedBy(startRectBeingDrawn.xx * setback)).projected;
          var result = new[]
          {
            (startPathStart.transformedBy(worldToScreen), startPathMidEnd.transformedBy(worldToScreen)),
            (startPathMidEnd.transformedBy(worldToScreen), startPathEnd.transformedBy(worldToScreen))
          };
          return result;
        }
      }
        return new[]
      {
        (startPathStart.transformedBy(worldToScreen), startPathEnd.transformedBy(worldToScreen))
      };

    }
  }
}
