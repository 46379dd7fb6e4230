/*
 * Holds one support's results: the subproblem index, the force, axial-force and moment results as
 * LoadModel values, and a displacement. Every property can only be set. displacementY stores into
 * _displacementRotationY, and nothing shown reads any of the private fields back.
 */
using jalrofen.numerics;
using ixtaro.numerics;
using ixsavo.model.design.loads;
using static ixsavo.model.design.loads.LoadModelExExtensions;
using static ixsavo.model.design.loads.LoadModelExtensions;
using static jalrofen.numerics.value_with_unitsExtensions;
using static jalrofen.config.LightweightUserUnitsFacadeExtensions;

namespace ixsavo.model.solver;

internal struct constraint_results
{
    private int _subProblemIndex;
    private LoadModel _forceResult;
    private LoadModel _forceXResult;
    private LoadModel _momentResult;
    private value_with_units _displacementRotationY;

    public int subProblemIndex  { set => this._subProblemIndex = value; }

    public LoadModel forceResult
    {
        set => this._forceResult = value;
    }

    public LoadModel forceXResult
    {
        set => this._forceXResult = value;
    }

    public LoadModel momentResult
    {
        set => this._momentResult = value;
    }

    public value_with_units displacementY
    {
        set => this._displacementRotationY = value;
    }
}
