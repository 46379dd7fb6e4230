using beamer.model.geometry;
using jalrofen.app;
using jalrofen.config;
using jalrofen.dependency_validation;
using jalrofen.numerics;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.model.equations;
using static ixsavo.model.design.loads.LoadModelExExtensions;
using static ixsavo.model.design.loads.LoadModelExtensions;
using System.Collections.Generic;
using ixsavo.model.solver;
using ixtaro.numerics;

namespace ixsavo.calculation;

internal static class ConstraintResults
{
    /// <summary>
    /// Each support's reactions as loads on the beam where it stands, by its id: the force across the beam (N), the
    /// force along it (N, at a right angle), the moment (N·m); and its displacement across the beam (m).
    /// </summary>
    public static Dictionary<string, constraint_result_models> reactions(internal_solver_output output)
    {
        var reactions = new Dictionary<string, constraint_result_models>();
        // n is the support's sub-problem index and l is its position along the beam, taken as
        // metres.
        foreach (var (id, n, l, result) in output.supportReactionsV2)
        {
            // Each reaction is placed at the support's position and marked as a reaction load.
            LoadModel load(string type, double value, unit_info units, double? angle = null) => new LoadModel
            {
                id = id, type = type, position = value_with_units.fromDouble(l, LengthUnits.Meter.key), magnitude = value_with_units.fromDouble(value, units),
                angle = angle is { } a ? value_with_units.fromDouble(a, AngleUnits.Radian.key) : null, kind = load_kind.reaction,
            };
            // A null id is keyed as "", and a repeated key overwrites the earlier entry, so only
            // the last such support is kept. The along-beam force is a Force turned by π/2 rad.
            // displacements[1] is read as the displacement across the beam.
            reactions[id ?? ""] = new constraint_result_models
            {
                subProblemIndex = n,
                forceResult = load(LoadType.Force, result.fy.value, ForceUnits.Newton.key),
                forceXResult = load(LoadType.Force, result.fx.value, ForceUnits.Newton.key, System.Math.PI / 2),
                momentResult = load(LoadType.Moment, result.mz.value, MomentUnits.NewtonMeter.key),
                displacementY = value_with_units.fromDouble(result.displacements[1].value, LengthUnits.Meter.key),
            };
        }
        return reactions;
    }
}
