using beamer.model.db;

using ixtaro.laron.measure;

using skeuomorph.core;
using skeuomorph.core.field;
using skeuomorph.world.cs;

using static beamer.model.db.NLPropertyDescription;

using jalrofen.localization;
using ixtaro.numerics;

namespace beamer.model.db
{
}
