using beamer.geometric_properties;
using beamer.geometric_properties.strength.section;
using beamer.model.crosssection;
using jalrofen.drawing.primitives;
using jalrofen.drawing.shapes;
using jalrofen.error;
using ixtaro.numerics;
using numbers;
using ixsavo.crosssection;
using ixsavo.model.calculation;
using ixsavo.model.design;
using static beamer.geometric_properties.strength.section.simple_section_strength;
using static jalrofen.drawing.shapes.cartesianPointsFactory;
using Point = jalrofen.drawing.point;



namespace ixsavo.analysis
{
    internal static class GeometryAnalysis
    {
        private const int CROSS_SECTION_VERTICAL_GRID_SIZE = 600;
        private const int FAST_CROSS_SECTION_VERTICAL_GRID_SIZE = 20;
    }
}
