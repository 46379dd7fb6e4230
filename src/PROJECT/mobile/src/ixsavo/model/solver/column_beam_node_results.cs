using jalrofen.numerics;
using ixtaro.numerics;

namespace ixsavo.model.solver;

internal struct column_beam_node_results
{
    private NumericValue _fx;
    private NumericValue _fy;
    private NumericValue _mz;
    private NumericValue[] _displacements;

    public NumericValue fx
    {
        set
        {
            _fx = value;
        }
    }

    public NumericValue fy
    {
        set => _fy = value;
    }

    public NumericValue mz
    {
        set => _mz = value;
    }

    public NumericValue[] displacements
    {
        set => _displacements = value;
    }
}
