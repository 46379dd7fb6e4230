/*
 * For each beam that has plots, applies its rotation and, when no beam is selected, writes the
 * beam's key as a bold label 1750 units above its frame center. With a beam selected, only that
 * beam is visited and no label is drawn.
 */
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.frame.model;
using limitstate.view.designhints;
using System.Runtime.CompilerServices;
using frame.view.editor.view;
using jalrofen.core.config;
using ixtaro.frame.model.analysis;
using ixtaro.geometry;
using ixtaro.numerics;
using limitstate.api.contract;
using ixsavo.view.beam.controller;

namespace frame.view.editor.render;

static class PlotViewRender
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void render(IGraphics g, dom _state, Dictionary<string, (Vector targetCenter, Vector frameCenter)> renderInfoLookup, Dictionary<string, editor_beam_plots> beamPlotsLookup, diagram_mode diagramMode, bool globalScaleDiagrams, string? selectedBeamId)
  {
    _state.selectableControllerLookup.ForEach(a =>
    {
      if (selectedBeamId != null && a.Key != selectedBeamId) return;
      if (!beamPlotsLookup.ContainsKey(a.Key)) return;

      var (targetCenter, frameCenter) = renderInfoLookup[a.Key];
      var beam_controller = a.Value;

      // Save and restore bracket the transform so one beam's rotation does not carry into the
      // next.
      g.save();
      _applyRotationTransform(g, targetCenter, frameCenter, beam_controller.beamWorldAngle);

      // beam name
      if (selectedBeamId == null)
      {
        g.fillText(a.Key, frameCenter + new Vector(0, 1750), new text_format(FontStyle.bold, 14), g.theme.minMoment.cgColor);
      }
      g.restore();
    });
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  static void _applyRotationTransform(IGraphics g, Vector targetCenter, Vector frameCenter, double beamAngle)
  {
    if (beamAngle == 0.0) return;

    // These three steps map a point p to targetCenter plus (p minus frameCenter) rotated by the
    // angle, so frameCenter lands on targetCenter; a zero angle applies none of this.
    g.translate(targetCenter);
    g.rotate(beamAngle);
    g.translate(frameCenter * -1);
  }
}
