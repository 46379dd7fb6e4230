/*
 * Declares EvaluatePercentages, an empty static class within the analysis namespace.
 */
using beamer.model.strength;
using jalrofen.charts.bars2d;
using ixtaro.frame.model;
using ixtaro.numerics;
using numbers;
using ixsavo.model.appresult;
using ixsavo.model.design;

namespace ixsavo.analysis
{
    internal static class EvaluatePercentages
    {
    }
}
