/*
 * Holds computed values for one frame beam: its length and angle with units, its reaction loads, a
 * unit lookup keyed by string, and the solver integration record for that beam. Each value is
 * written through a set-only property into a private field, so the struct exposes no getters.
 */
using System.Collections.Generic;
using jalrofen.numerics;
using ixtaro.numerics;
using ixsavo.model.design.loads;

namespace frame.model.integration
{
    internal struct frame_beam_computed_props
    {
        public value_with_units beamLength { set => _beamLength = value; }
        value_with_units _beamLength;
        public value_with_units beamAngle { set => _beamAngle = value; }
        value_with_units _beamAngle;
        public LoadModel[] reactions { set => _reactions = value; }
        LoadModel[] _reactions;
        public Dictionary<string, unit_info> units { set => _units = value; }
        Dictionary<string, unit_info> _units;
        public frame_beam_solver_integration solution { set => _solution = value; }
        frame_beam_solver_integration _solution;
    }
}
