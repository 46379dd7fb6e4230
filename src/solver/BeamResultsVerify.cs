/*
 * Static class holding one private equilibrium ratio threshold constant.
 */
namespace ixsavo.solver
{
    internal static class BeamResultsVerify
    {
        private const double EQUILIBRIUM_RATIO_THRESHOLD = 1e-06;
    }
}
