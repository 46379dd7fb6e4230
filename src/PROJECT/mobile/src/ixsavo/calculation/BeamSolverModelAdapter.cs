/*
 * Turns a design file into the solver's primitive input. setupOf copies the design's fields into a
 * setup and replaces missing load and support lists with empty arrays. withBeamWeight appends the
 * beam's own weight as a dead distributed load and clears applyBeamWeight. toSolverInput runs
 * withBeamWeight, converts every length, force, moment, angle and section value to SI through si,
 * and orders the supports along the beam. Because the flag is cleared, a setup that already went
 * through withBeamWeight gets no second weight load.
 */
using beamer.model.calculation;
using beamer.model.forces;
using beamer.model.geometry;
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.model.equations;
using ixsavo.model.solver;
using static ixsavo.model.calculation.minimal_beam_setup_modelExtensions;
using static jalrofen.numerics.NumericValueExtensions;
using System;
using System.Linq;
using frame.model.solver;
using ixtaro.frame.model;
using ixtaro.numerics;
using NumericValue = ixtaro.numerics.NumericValue;


namespace ixsavo.calculation;

/// <summary>
/// The design as the solver takes it: SI units (m, N, Pa), loads across the beam positive upwards (an angle turns
/// them towards the beam's axis), moments positive counter-clockwise, supports in order along the beam.
/// </summary>
internal static class BeamSolverModelAdapter
{
    /// <summary>The value in SI units, or as it is when it has none.</summary>
    internal static double si(value_with_units v) => v.units.nameId == null ? v.value : v.ValueInDefaultUnits;

    static NumericValue nv(double value) => new(value, 0);

    /// <summary>
    /// A missing angle stays null rather than becoming 0, so the solver receives no angle at all.
    /// </summary>
    static NumericValue? angle(value_with_units? a) => a is { } v ? nv(si(v)) : null;

    /// <summary>The setup of a design file.</summary>
    public static minimal_beam_setup_model setupOf(ixsavo.model.design.BeamAnalysisFile design) => new minimal_beam_setup_model
    {
        id = design.id,
        beamLength = design.beamLength ?? default,
        beamAngle = design.beamAngle,
        crossSection = design.crossSection,
        material = design.material,
        applyBeamWeight = design.applyBeamWeight,
        pointLoads = design.pointLoads?.ToArray() ?? [],
        distributedLoads = design.distributedLoads?.ToArray() ?? [],
        supports = design.supports?.ToArray() ?? [],
        limits = design.limits,
    };

    /// <summary>The setup with the beam's own weight as one of its distributed (dead) loads, when it applies.</summary>
    public static minimal_beam_setup_model withBeamWeight(minimal_beam_setup_model setup)
    {
        if (!setup.applyBeamWeight) return setup;
        // The weight per metre is negative because loads across the beam are positive upwards. A
        // given linearWeightDensity wins; otherwise it is weight density times area. For example,
        // 77000 N/m³ × 0.01 m² gives w = −770 N/m.
        var w = -(setup.linearWeightDensity ?? si(setup.material?.weightDensity ?? default) * si(setup.crossSection?.area ?? default));
        var newtonsPerMeter = ForceDensityUnits.NewtonPerMeter.key;
        // The weight load runs from 0 to the beam's length in metres, with the same magnitude at
        // both ends. It is tagged as a dead load and marked _isBeamWeight.
        setup.distributedLoads = (setup.distributedLoads ?? []).Append(new LoadModelEx
        {
            id = "beam weight", type = LoadType.Distributed, category = "dead", _isBeamWeight = true,
            position1 = value_with_units.fromDouble(0, LengthUnits.Meter.key), position2 = value_with_units.fromDouble(si(setup.beamLength), LengthUnits.Meter.key),
            magnitude1 = value_with_units.fromDouble(w, newtonsPerMeter), magnitude2 = value_with_units.fromDouble(w, newtonsPerMeter),
        }).ToArray();
        // Cleared so that a later call, such as the one inside toSolverInput, returns the setup
        // unchanged instead of adding a second weight load.
        setup.applyBeamWeight = false;
        return setup;
    }

    static beam_load distributed(string id, value_with_units x1, value_with_units w1, value_with_units x2, value_with_units w2, value_with_units? a) =>
        new beam_distributed_load { id = id, position = nv(si(x1)), magnitude = nv(si(w1)), position2 = nv(si(x2)), magnitude2 = nv(si(w2)), angle = angle(a) };

    public static primitive_solver_input toSolverInput(minimal_beam_setup_model setup)
    {
        setup = withBeamWeight(setup);
        // Moment point loads carry no angle. Distributed loads given right to left are flipped
        // together with their magnitudes: 4 m at −2 and 1 m at −5 become 1 m at −5 to 4 m at −2.
        var loads = (setup.pointLoads ?? []).Select(p => p.type == LoadType.Moment
                ? (beam_load)new beam_moment_load { id = p.id, position = nv(si(p.position)), magnitude = nv(si(p.magnitude)) }
                : new beam_force_load { id = p.id, position = nv(si(p.position)), magnitude = nv(si(p.magnitude)), angle = angle(p.angle) })
            .Concat((setup.distributedLoads ?? []).Select(d => si(d.position1) <= si(d.position2)
                ? distributed(d.id, d.position1, d.magnitude1, d.position2, d.magnitude2, d.angle)
                : distributed(d.id, d.position2, d.magnitude2, d.position1, d.magnitude1, d.angle))).ToArray();
        // Missing settlements stay null and missing spring constants become 0. Ordering by
        // position keeps the supports in order along the beam.
        var constraints = (setup.supports ?? []).Select(s => new ConstraintPrimitive
        {
            id = s.id, type = s.type, position = si(s.position),
            settlementY = s.settlementY is { } y ? si(y) : null,
            springConstant = s.springConstantY is { } k ? si(k) : 0,
        }).OrderBy(c => c.position).ToArray();
        return new primitive_solver_input(loads, constraints, si(setup.beamLength), si(setup.material?.elasticModulus ?? default),
            si(setup.crossSection?.momentOfInertia ?? default), si(setup.crossSection?.area ?? default));
    }
}
