/*
 * Declares Spans, an empty static class in the analysis namespace with no fields or methods.
 */
using beamer.model.material;
using ixtaro.services;
using ixsavo.config;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.equations;
using ixsavo.model.situation;
using ixsavo.model.solver;

namespace ixsavo.analysis
{
    internal static class Spans
    {
    }
}
