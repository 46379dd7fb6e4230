using System;

using ixsavo.view.min.plot;
using jalrofen.core.config;
using ixsavo.view.crosssections;
using jalrofen.drawing;
using calvovik.font;
using static System.Math;
using ixsavo.view.crosssections.summary;
using ixsavo.view.crosssections.colors;
using ixsavo.model.calculation;
using ixsavo.view.core.uikit;
using jalrofen.view;
using ixsavo.model.labels;

namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// Slope results: only the code, the graph widget and the width are set, with no detail rows.
    /// </summary>
    class SlopePage:ChartPageWithEquations,ResultsPage
    {
        public override string title
        {
            get
            {
                return labels.slope;
            }
        }
        public SlopePage()
        {
            code = "QC";
            wdg = new NiceVerticalGraphWidget();
            width = 90;
        }
    }
}
