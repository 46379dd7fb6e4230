/*
 * Holds per-span values and a NumericVector in private fields. Both properties only have setters,
 * so nothing outside the struct reads them.
 */
using jalrofen.config;
using jalrofen.numerics;
using ixtaro.numerics;
using ixsavo.model.design.support;

namespace ixsavo.model.calculation;

internal struct limit_line
{
    private NumericValue[] _bySpan;
    private NumericVector _vector;

    public NumericValue[] bySpan
    {
        set
        {
            this._bySpan = value;
        }
    }

    public NumericVector vector
    {
        set
        {
            this._vector = value;
        }
    }
}
