/*
 * A record with a nominal and an allowed value, both settable, and an allowed limit_line set only
 * at initialization. None of the three can be read from outside.
 */
using jalrofen.app;
using jalrofen.config;
using jalrofen.model;
using jalrofen.numerics;
using ixtaro.numerics;
using ixsavo.model.calculation;

namespace ixsavo.model.limits;

internal record general_limit
{
    private NumericValue? _nominal;
    private NumericValue? _allowed;
    private readonly limit_line? _allowedPlot;

    public NumericValue? nominal
    {
        set => _nominal = value;
    }

    public NumericValue? allowed
    {
        set => _allowed = value;
    }

    public limit_line? allowedPlot
    {
        init => _allowedPlot = value;
    }
}
