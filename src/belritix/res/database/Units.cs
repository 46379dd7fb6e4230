using ixtaro.numerics;
using system.unit;

namespace beamer.model.db
{
}
