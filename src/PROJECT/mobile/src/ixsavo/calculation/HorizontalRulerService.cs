/*
 * Declares an internal static class with no members. ViewCalculationBackend imports it statically,
 * which brings in nothing.
 */
using beamer.model.calculation;
using beamer.model.cross_section;
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using jalrofen.style;
using jalrofen.vectors;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.equations;
using ixsavo.model.limits;
using ixsavo.view.design.plot;


namespace ixsavo.calculation;

internal static class HorizontalRulerService
{
}
