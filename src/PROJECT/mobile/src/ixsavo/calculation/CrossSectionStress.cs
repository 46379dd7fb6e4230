using beamer.model.calculation;
using beamer.model.cross_section;
using beamer.model.settings;
using jalrofen.app;
using jalrofen.config;
using jalrofen.vectors;


namespace ixsavo.calculation;

internal static class CrossSectionStress
{
}
