/*
 * Holds a left and a right bound, both settable but not readable.
 */
namespace ixsavo.model.solver;

internal class Range
{
    private double _left;
    private double _right;

    public double left
    {
        set => _left = value;
    }

    public double right
    {
        set => _right = value;
    }
}
