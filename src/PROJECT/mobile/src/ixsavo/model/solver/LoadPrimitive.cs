/*
 * Holds one load for the solver: its id, subproblem index and type, plus values and positions at a
 * first end and at a second end (the B fields). The angle and the two magnitudes can only be set,
 * into private fields.
 */
using jalrofen.numerics;
using ixtaro.numerics;

namespace ixsavo.model.solver;

internal class LoadPrimitive
{
    public string loadId;
    public int? subProblemIndex;
    public NumericValue Value;
    public NumericValue ValueX;
    public double Position;
    public NumericValue ValueB;
    public NumericValue ValueBX;
    public double PositionB;
    public string loadType;
    private NumericValue? _orientationAngleInRad;
    private NumericValue _forceValueY;
    private NumericValue _forceValueY2;

    public NumericValue? _angle
    {
        set => _orientationAngleInRad = value;
    }

    public NumericValue _magnitude
    {
        set => _forceValueY = value;
    }

    public NumericValue _magnitude2
    {
        set => _forceValueY2 = value;
    }
}
