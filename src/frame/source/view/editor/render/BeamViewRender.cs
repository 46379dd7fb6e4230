/*
 * Renders each beam view in the state's controller lookup between the endpoints given for its key.
 * Each beam gets one of three shared stylesheets, chosen from the selection and the plot rotation.
 */
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.vectors;
using System.Runtime.CompilerServices;
using frame.view.editor.view;
using ixsavo.view.beam;

namespace frame.view.editor.render;

static class BeamViewRender
{
  public static void renderBeamViews(IGraphics g, string? selectedBeamId, dom _state, Dictionary<string, (Vector start, Vector end)> renderInfoLookup, SelectionState? selection, bool drawingPlots = false)
  {
    double beamRectHeight = 0;

    var editing = FrameBeamStylesheets.editing;
    var neutral = FrameBeamStylesheets.neutral;
    var grayedOut = FrameBeamStylesheets.grayedOut;

    _state.selectableControllerLookup.ForEach(a =>
    {
      var model = a.Value.beamView;

      var (originalStart, originalEnd) = renderInfoLookup[a.Key];
      var (start, end) = (originalStart, originalEnd);

      var styleSheet = neutral;

      if (selectedBeamId == null)
      {
        // renderingSinglePlot
        if (drawingPlots && _state.plotViewController.rotationState is var (_, _, rotatedBeam, _))
        {
          var isRotated = rotatedBeam == a.Key;

          styleSheet = isRotated ? neutral : grayedOut;
        }
      }
      else
      {
        // A beam is highlighted when it is the selected one or is among the selection's beam ids.
        var isEditingSelectedBeam = a.Key == selectedBeamId;
        styleSheet = isEditingSelectedBeam
          || selection?.selection.selectedBeamIds.Contains(a.Key) == true
            ? editing
            : neutral;
      }

      model.render(g, start, end, true, styleSheet, beamRectHeight);
    });
  }
}
