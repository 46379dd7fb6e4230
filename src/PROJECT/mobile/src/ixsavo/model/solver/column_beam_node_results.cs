/*
 * Holds one node's forces fx and fy, moment mz and a displacements array. Each is a readable and
 * writable property over a private field, with no checks.
 */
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
        get => _fx;
        set
        {
            _fx = value;
        }
    }

    public NumericValue fy
    {
        get => _fy;
        set => _fy = value;
    }

    public NumericValue mz
    {
        get => _mz;
        set => _mz = value;
    }

    public NumericValue[] displacements
    {
        get => _displacements;
        set => _displacements = value;
    }
}
