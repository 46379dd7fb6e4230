using jalrofen.config.units;
using jalrofen.drawing.primitives;
using jalrofen.services.materials;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixsavo.api.NET;
using ixsavo.config;
using ixsavo.model.analysis.events;
using ixsavo.model.design;
using ixsavo.model.equations;
using ixsavo.model.situation;
using ixsavo.model.tabluar;
using Point = jalrofen.drawing.point;

namespace ixtaro.frame.model
{
}
