/*
 * Bundles the solver state of one frame beam: output flags, length as a plain double, the beam
 * input, its loads and its solution. All members are set-only properties over private fields.
 */
using frame.model.api;
using frame.model.solver;

namespace frame.model.integration
{
    internal struct frame_beam_solver_integration
    {
        public frame_solver_output_flags flags { set => _flags = value; }
        frame_solver_output_flags _flags;
        public double beamLength { set => _beamLength = value; }
        double _beamLength;
        public beam_input beam { set => _beam = value; }
        beam_input _beam;
        public beam_load[] beamLoads { set => _beamLoads = value; }
        beam_load[] _beamLoads;
        public beam_solution beamResults { set => _beamResults = value; }
        beam_solution _beamResults;
        /// <summary>
        /// The two factors are nullable independently, so either one can be absent while the other
        /// holds a value.
        /// </summary>
        public (double? kl_rx, double? kl_ry) compressionEffectiveLengthFactorK { set => _compressionEffectiveLengthFactorK = value; }
        (double? kl_rx, double? kl_ry) _compressionEffectiveLengthFactorK;
    }
}
