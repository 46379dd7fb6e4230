/*
 * Describes one span for the solver: E, I, A, its loads, the constraints at both ends, and whether
 * it is the last span. left and right can only be set.
 */
using ixsavo.model.equations;

namespace ixsavo.model.solver;

internal struct sub_problem_input
{
    public bool isLast;
    public double E;
    public double I;
    public double A;
    private double _left;
    private double _right;
    public LoadPrimitive[] loads;
    public ConstraintPrimitive leftConstraint;
    public ConstraintPrimitive rightConstraint;

    public double left
    {
        set => _left = value;
    }

    public double right
    {
        set
        {
            _right = value;
        }
    }

    /// <summary>
    /// The span length from the stored ends; for example, left 2 and right 5 give 3.
    /// </summary>
    public double L => _right - _left;

    public bool isCantilever { get; }
}
