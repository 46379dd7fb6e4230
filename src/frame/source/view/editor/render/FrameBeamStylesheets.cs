/*
 * Builds the three beam view stylesheets for beams that are being edited, at rest, or grayed out;
 * each getter returns a new instance on every access. All three share the ghost moment color and
 * full opacity. They differ in the frame elevation pen, a function of thickness that copies the
 * incoming pen with a new color and width. They also differ in the color of the dashed 3-wide pen
 * drawn for the deck impression.
 */
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using beamer.common.model.geom;
using beamer.common.model.tools.diagram;
using beamer.model.tools.plot;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using ixsavo.view.section.controller;

namespace frame.view.editor.render;

static class FrameBeamStylesheets
{
  public static beam_view_stylesheet editing
  {
    // Editing draws the elevation in the editing color at twice the given thickness.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => new(
      premodeledMomentColor: theme.visible.ghost.cgColor,
      frameElevationCustomizer: thickness => (_, p) => p with
      {
        color = theme.visible.editing().cgColor,
        width = thickness * 2
      },
      deckImpressionCustomizer: (paint, p) =>
        paint.@using(_ => new Pen(theme.visible.content.cgColor, 3, line_style.dashed)),
      opacity: 1
    );
  }

  public static beam_view_stylesheet neutral
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => new(
      premodeledMomentColor: theme.visible.ghost.cgColor,
      frameElevationCustomizer: thickness => (_, p) => p with
      {
        color = theme.visible.content.cgColor,
        width = thickness
      },
      deckImpressionCustomizer: (paint, p) =>
        paint.@using(_ => new Pen(theme.visible.content.cgColor, 3, line_style.dashed)),
      opacity: 1
    );
  }

  public static beam_view_stylesheet grayedOut
  {
    // Grayed out also turns the deck pen to the ghost color.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => new(
      premodeledMomentColor: theme.visible.ghost.cgColor,
      frameElevationCustomizer: thickness => (_, p) => p with
      {
        color = theme.visible.ghost.cgColor,
        width = thickness
      },
      deckImpressionCustomizer: (paint, p) =>
        paint.@using(_ => new Pen(theme.visible.ghost.cgColor, 3, line_style.dashed)),
      opacity: 1
    );
  }
}
