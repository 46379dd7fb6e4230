using System.CodeDom;
using System.Security.Cryptography.X509Certificates;
using beamer.model.crosssection;
using jalrofen.drawing.primitives;
using jalrofen.drawing.shapes;
using ixtaro.numerics;
using numbers;
using static jalrofen.drawing.shapes.cartesianPointsFactory;
using jalrofen.app;
using ixsavo.model;
using ixsavo.session;
using ixsavo.model.design;
using ixsavo.model.equations;
using ixsavo.model.situation;
using jalrofen.config.units;
using ixtaro.numerics.vector;
using beamer.model.material;
using ixsavo.model.design.loads;
using ixtaro.numerics.matrix;

namespace jalrofen.drawing.match
{
}
