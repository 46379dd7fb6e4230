/*
 * Declares ConstraintResults, a static class in the analysis namespace with no members.
 */
using System.Dynamic;
using jalrofen.config;
using ixsavo.config;
using ixsavo.model.analysis.events;
using ixsavo.model.appresult;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixtaro.numerics;
using numbers;

namespace ixsavo.analysis
{
    internal static class ConstraintResults
    {
    }
}
