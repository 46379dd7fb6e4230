/*
 * Holds deflection vectors along x and y in private fields. The two properties only have setters,
 * so values can be stored but not read from outside the struct.
 */
using jalrofen.vectors;
using jalrofen.config;
using jalrofen.deps;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.model.solver;
using static jalrofen.app.number_display_formatting;
using static jalrofen.config.LightweightUserUnitsFacadeExtensions;
using static ixtaro.numerics.NumericValue;

namespace ixtaro.frame.model;

internal struct frame_beam_plots
{
    private Vector _deflectionX;
    private Vector _deflectionY;

    public Vector deflectionX
    {
        set => _deflectionX = value;
    }

    public Vector deflectionY
    {
        set => _deflectionY = value;
    }
}
