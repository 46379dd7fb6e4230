using beamer.geometric_properties.strength.section;
using beamer.model.crosssection;
using numbers;
using jalrofen.config.units;
using jalrofen.drawing.primitives;
using ixtaro.numerics;
using ixtaro.numerics.matrix;
using ixtaro.numerics.vector;
using static jalrofen.services.services;
using static jalrofen.config.ConfigService;
using static ixtaro.numerics.NumberFactory;
using static ixtaro.wrapper.calculator;
using jalrofen.services.materials;
using ixsavo.api.NET;
using jalrofen.app;
using jalrofen.format;
using static jalrofen.format.AlgebraReporter;
using static jalrofen.drawing.primitives.point;
using static jalrofen.services.materials.materials;

namespace ixsavo.model.strength
{
}
