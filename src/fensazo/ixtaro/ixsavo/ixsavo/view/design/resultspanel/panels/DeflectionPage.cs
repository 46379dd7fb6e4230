/*
 * Results panel page for deflection, with rows for the limit, the maximum service deflection and
 * the percent of limit. It uses page code YC, a NiceVerticalGraphWidget and width 90. create
 * builds the rows in slots 1 to 3 and must run before receiveProps. receiveProps fits the graph to
 * deflectionPlots and, while show is set, writes each row from update.results.
 */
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
using ixsavo.model.solver;
using ixsavo.model.strength;

namespace ixsavo.view.design.resultspanel.panels
{
    class DeflectionPage:ChartPageWithEquations,ResultsPage
    {
        public override string title
        {
            get
            {
                return labels.deflection;
            }
        }
        public DeflectionPage()
        {
            code = "YC";
            wdg = new NiceVerticalGraphWidget();
            width = 90;
        }
        DetailsPropertyView limit, max, percent;
        public override void create()
        {
            var g = (NiceVerticalGraphWidget)wdg;
            limit = new DetailsPropertyView(); AddSubview(limit);
            limit.label.text =labels.deflectionLimit;
            g.wg.property1 = limit;

            max= new DetailsPropertyView(); AddSubview(max);
            // The label joins the max, service and deflection labels with single spaces.
            max.label.text =labels.max +" "+ labels.service+" "+labels.deflection;
            g.wg.property2 = max;

            percent= new DetailsPropertyView(); AddSubview(percent);
            percent.label.text =labels.percentLimit;
            g.wg.property3 = percent;

        }
        public override void receiveProps(diagrams_update update)
        {
            base.receiveProps(update);
            var g = (NiceVerticalGraphWidget)wdg;
            g.graph.possibleYSpan = Max(g.graph.possibleYSpan, update.deflectionPlots.span);
            g.graph.mi = update.deflectionPlots.min;

            var _theme = theme.instance;

            var equations = update.results;
            if (show)
            {
                // These rows are written directly, so text colour and reference variables are not
                // reset first.
                limit.valueLabel.text = english(equations.deflection_fs.result, englishUnits);
                limit.unitLabel.text = unitLabel(equations.deflection_fs.result, englishUnits);
                limit.color = _theme.verypale;
                limit.view.colorsForDocumentMode_and_error();

                max.valueLabel.text = english(equations.deflection_IS.result, englishUnits);
                max.unitLabel.text = unitLabel(equations.deflection_IS.result, englishUnits);
                max.color = _theme.verypale;
                max.view.colorsForDocumentMode_and_error();

                // deflection_ff becomes a percentage, so 0.8 shows as 80. The unit is set to %
                // afterwards and replaces whatever writeRow put there.
                writeRow(percent, equations.deflection_ff.result * 100, null);
                percent.unitLabel.text = "%";
                percent.color = _theme.verypale;
                percent.view.colorsForDocumentMode_and_error();
            }
        }
    }
}
