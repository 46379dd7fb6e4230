using ixtaro.persistence.code;
using ixtaro.persistence.code.mobile;

using beamer.meta.legacy.v3;

using jalrofen.localization;

using skeuomorph.utl.measurement;

namespace beamer.model.db
{
}
