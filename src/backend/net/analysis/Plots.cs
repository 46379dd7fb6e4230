/*
 * Declares Plots, a static class in the analysis namespace with no fields or methods; the imports
 * cover charting, solver, session, cross-section and calculation namespaces.
 */
using beamer.geometric_properties;
using beamer.model.crosssection;
using jalrofen.app;
using jalrofen.charts.xy;
using jalrofen.config;
using jalrofen.drawing.primitives;
using ixtaro.frame.model;
using ixtaro.numerics;
using numbers;
using ixsavo.api.NET;
using ixsavo.charts.xy;
using ixsavo.config;
using ixsavo.crosssection;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.model.situation;
using ixsavo.model.solver;
using ixsavo.session;
using static jalrofen.serialize;
using static ixsavo.appresult.appresult;
using static ixsavo.context2.context2;

namespace ixsavo.analysis
{
    internal static class Plots
    {
    }
}
