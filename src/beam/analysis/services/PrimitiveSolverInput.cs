/*
 * Declares the static class PrimitiveSolverInput in the analysis namespace; its body holds no
 * fields, properties or methods.
 */
using ixtaro.numerics;
using ixtaro.numerics.matrix;
using ixtaro.numerics.vector;
using ixtaro.utility;
using numbers;
using ixsavo.config;
using ixsavo.model.calculation.all;
using ixsavo.model.equations;
using ixsavo.model.equations.span;
using ixsavo.model.solver;
using ixsavo.model.tabluar;
using ixsavo.utility;
using ixsavo.utility.match;
using static ixsavo.config.IxsavoConfigService;


namespace ixsavo.analysis
{
    internal static class PrimitiveSolverInput
    {
    }
}
