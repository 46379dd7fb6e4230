/*
 * Declares ModelValidation, an empty static class in the analysis namespace, with no members.
 */
using ixtaro.numerics;
using ixtaro.numerics.matrix;
using ixsavo.config;
using ixsavo.model;
using ixsavo.model.analysis;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;

namespace ixsavo.analysis
{
    internal static class ModelValidation
    {
    }
}
