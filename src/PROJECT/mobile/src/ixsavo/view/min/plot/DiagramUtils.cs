/*
 * Declares an internal static class with no members, alongside imports of style, vector and
 * bounding-box helpers.
 */
using System.Numerics;
using jalrofen.app;
using jalrofen.view;
using jalrofen.config;
using jalrofen.vectors;
using jalrofen.style;
using jalrofen.compton;
using jalrofen.compton.style;
using ixsavo.model.plots;
using static jalrofen.compton.app_style_object;
using static jalrofen.compton.bounding_boxExtensions;
using static jalrofen.compton.style_objectExtensions;

namespace ixsavo.view.min.plot;

internal static class DiagramUtils
{
}
