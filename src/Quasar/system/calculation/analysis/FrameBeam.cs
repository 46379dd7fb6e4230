/*
 * Declares FrameBeam, an empty static class in the equations namespace with no members.
 */
using ixtaro.frame;
using ixtaro.frame.analysis;
using ixtaro.frame.model;
using ixsavo.model.calculation;
using ixsavo.model.solver;
using ixsavo.model.tabluar;

namespace ixsavo.model.equations
{
    internal static class FrameBeam
    {
    }
}
