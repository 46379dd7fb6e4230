/*
 * Shows shear results as a vertical graph sized from the shear plot data, plus five rows: allowed
 * shear, maximum shear, their ratio as a percentage, and two web cases. The constructor installs
 * the graph widget. create builds the rows and binds them to slots property1 to property5 in
 * creation order. receiveProps updates the graph bounds on every call and, if show is set, fills
 * each row.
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
using ixsavo.model;
using ixsavo.model.labels;
using ixsavo.model.crosssections;
using ixsavo.model.solver;
using ixsavo.model.strength;
using ixtaro.library;

namespace ixsavo.view.design.resultspanel.panels
{
    class ShearPage:ChartPageWithEquations,ResultsPage
    {
        public override string title
        {
            get
            {
                return labels.shearforce;
            }
        }
        public ShearPage()
        {
            code = "SC";
            // create and receiveProps cast wdg back to NiceVerticalGraphWidget, so a different
            // widget type here would make those casts throw.
            wdg = new NiceVerticalGraphWidget();
            width = 90;
        }
        /// <summary>
        /// These fields stay null until create runs.
        /// </summary>
        DetailsPropertyView allowed, max, percent, websWithoutTensionFieldAction, interiorWebPanelsWithFieldAction;
        public override void create()
        {
            var g = (NiceVerticalGraphWidget)wdg;
            allowed = new DetailsPropertyView(); AddSubview(allowed);
            allowed.label.text = "Allowed shear";
            g.wg.property1 = allowed;

            max= new DetailsPropertyView(); AddSubview(max);
            max.label.text = "Max. shear";
            g.wg.property2 = max;

            percent= new DetailsPropertyView(); AddSubview(percent);
            percent.label.text =labels.percentLimit;
            g.wg.property3 = percent;

            websWithoutTensionFieldAction= new DetailsPropertyView(); AddSubview(websWithoutTensionFieldAction);
            websWithoutTensionFieldAction.label.text = "Webs w/ No Tension Field Action";
            g.wg.property4 = websWithoutTensionFieldAction;

            
            interiorWebPanelsWithFieldAction= new DetailsPropertyView(); AddSubview(interiorWebPanelsWithFieldAction);
            interiorWebPanelsWithFieldAction.label.text = "Interior Web Panels w/ Tension";
            g.wg.property5 = interiorWebPanelsWithFieldAction;
        }
        public override void receiveProps(diagrams_update update)
        {
            base.receiveProps(update);
            var g = (NiceVerticalGraphWidget)wdg;
            // Max keeps the largest span seen so far, so 30 followed by 18 leaves 30. The minimum
            // comes from the latest update alone.
            g.graph.possibleYSpan = Max(g.graph.possibleYSpan, update.shearPlots.span);
            g.graph.mi = update.shearPlots.min;

            var _theme = theme.instance;

            var equations = update.results;
            // Rows change only while show is true, but the graph bounds above change on every
            // update.
            if (show)
            {
                showResult(allowed, equations.shear_s);
                showResult(max, equations.shear_IS);
                // The ratio is scaled to a percentage, so 1.1 is written as 110.
                writeRow(percent, equations.shear_ff.result * 100, null);
                showResult(websWithoutTensionFieldAction, equations.shear_s);
                showResult(interiorWebPanelsWithFieldAction, equations.shear_ff);
            }

            // Resets the colours, reference variables and background on each call, then writes the
            // value and unit from result.result in the units chosen by englishUnits.
            void showResult(DetailsPropertyView view, strength_result result)
            {
                view.valueLabel.textColor = view.unitLabel.textColor = theme.black;
                view.clearReferenceVariables();
                view.valueLabel.text = english(result.result, this.englishUnits);
                view.unitLabel.text = unitLabel(result.result, this.englishUnits);
                view.color = _theme.verypale;
                view.view.colorsForDocumentMode_and_error();
            }
        }
    }
}
