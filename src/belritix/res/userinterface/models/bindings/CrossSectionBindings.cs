/*
 * Declares LabelSide, naming four sides a label can take: Left and Right, then Top and Bottom.
 */
using KellermanSoftware.CompareNetObjects;

using jalrofen.localization;

using math = jalrofen.math.std.math;

using jalrofen.config;

using skeuomorph.core;
using skeuomorph.core.field;
using skeuomorph.utl;

using ixtaro.laron.measure;

using jalrofen.vectors;

using jalrofen.drawing;

using beamer.model.calculation;
using beamer.model.material;

namespace beamer.model.crosssection.binding
{
    enum LabelSide
    {
        Left,
        Right,

        Top,
        Bottom
    }
}
