/*
 * Shows tension results as a vertical graph sized from the tensile plot data, plus five rows:
 * allowed tension, its yielding and rupture limit states, the maximum tension, and the ratio as a
 * percentage. The constructor installs the graph widget. create binds the rows to slots property1
 * to property5 in creation order. receiveProps refreshes the graph bounds and, when show is set,
 * the rows.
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
using ixsavo.model.crosssections;
using ixsavo.model.labels;
using ixsavo.model.solver;
using ixsavo.model.strength;
using ixtaro.library;

namespace ixsavo.view.design.resultspanel.panels
{
    class TensileForcePage:ChartPageWithEquations,ResultsPage
    {
        public override string title
        {
            get
            {
                return labels.tensileforce;
            }
        }
        public TensileForcePage()
        {
            code = "NT";
            // create and receiveProps cast wdg back to NiceVerticalGraphWidget, so a different
            // widget type here would make those casts throw.
            wdg = new NiceVerticalGraphWidget();
            width = 90;
        }
        /// <summary>
        /// These rows are null until create runs, which must happen before receiveProps is called
        /// with show set.
        /// </summary>
        DetailsPropertyView allowed, allowedYielding, allowedRupture, maxTension, tensionRatio;
        public override void create()
        {
            var g = (NiceVerticalGraphWidget)wdg;
            allowed = new DetailsPropertyView(); AddSubview(allowed);
            allowed.label.text = "Allowed tension";
            g.wg.property1 = allowed;

            allowedYielding = new DetailsPropertyView(); AddSubview(allowedYielding);
            allowedYielding.label.text = "Yielding";
            g.wg.property2 = allowedYielding;

            allowedRupture= new DetailsPropertyView(); AddSubview(allowedRupture);
            allowedRupture.label.text = "Rupture";
            g.wg.property3 = allowedRupture;

            maxTension= new DetailsPropertyView(); AddSubview(maxTension);
            maxTension.label.text = "Max. tension";
            g.wg.property4 = maxTension;

            tensionRatio= new DetailsPropertyView(); AddSubview(tensionRatio);
            tensionRatio.label.text = "Max. tension ratio";
            g.wg.property5 = tensionRatio;
        }
        public override void receiveProps(diagrams_update update)
        {
            base.receiveProps(update);

            var g = (NiceVerticalGraphWidget)wdg;
            // The span only grows across updates, so 50 followed by 35 stays at 50. The minimum is
            // taken from the latest tensilePlots.
            g.graph.possibleYSpan = Max(g.graph.possibleYSpan, update.tensilePlots.span);
            g.graph.mi = update.tensilePlots.min;

            var _theme = theme.instance;

            var equations = update.results;
            if (show)
            {
                showResult(allowed, equations.tension_s);
                showResult(allowedYielding, equations.tension_limit_states.yielding);
                showResult(allowedRupture, equations.tension_limit_states.rupture);
                showResult(maxTension, equations.tension_IS);
                // tension_ff.result is multiplied by 100 for display, so 0.42 becomes 42.
                writeRow(tensionRatio, equations.tension_ff.result * 100, null);
            }

            // Every call resets the colours, reference variables and background, then formats the
            // value and unit from result.result in the units chosen by englishUnits.
            void showResult(DetailsPropertyView view, strength_result result)
            {
                view.valueLabel.textColor = view.unitLabel.textColor = theme.black;
                view.clearReferenceVariables();
                view.valueLabel.text = english(result.result, englishUnits);
                view.unitLabel.text = unitLabel(result.result, englishUnits);
                view.color = _theme.verypale;
                view.view.colorsForDocumentMode_and_error();
            }
        }
    }
}
