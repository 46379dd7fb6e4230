using numbers;
using beamer.geometric_properties;
using ixtaro.numerics.vector;
using ixtaro.frame.model;
using ixsavo.model.solver;
using ixtaro.numerics.matrix;
using beamer.geometric_properties.strength.section;
using ixtaro.numerics;
using ixsavo.model.situation;
using ixsavo.crosssection;
using jalrofen.config.units;

namespace ixsavo.model.equations
{
}
