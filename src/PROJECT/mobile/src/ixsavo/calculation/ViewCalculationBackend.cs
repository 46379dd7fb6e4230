/*
 * Declares an internal class with no fields or methods; it statically imports
 * HorizontalRulerService, which has no members.
 */
using beamer.model.cross_section;
using beamer.model.settings;
using jalrofen.app;
using jalrofen.numerics;
using aldador.eurocode;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using static ixsavo.calculation.HorizontalRulerService;

namespace ixsavo.calculation;

internal class ViewCalculationBackend
{
}
