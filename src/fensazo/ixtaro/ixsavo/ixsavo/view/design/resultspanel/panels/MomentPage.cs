/*
 * Shows bending results as a vertical graph sized from the moment plot data, plus ten rows. The
 * rows cover the allowed and maximum positive moment, their ratio as a percentage, and seven
 * flexural limit states, including yielding and several buckling modes. The constructor installs
 * the graph widget. create builds each row and binds it to the next numbered slot of that widget.
 * receiveProps refreshes the graph bounds and the row values, and it depends on create having run
 * because the rows are fields that create fills.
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
    class MomentPage:ChartPageWithEquations,ResultsPage
    {
        public override string title
        {
            get
            {
                return labels.moment;
            }
        }
        public MomentPage()
        {
            code = "MC";
            // create and receiveProps both cast wdg back to NiceVerticalGraphWidget, so a
            // different widget type here would make those casts throw.
            wdg = new NiceVerticalGraphWidget();
            width = 90;
        }
        /// <summary>
        /// These rows stay null until create runs, and receiveProps writes to them only while show
        /// is true.
        /// </summary>
        DetailsPropertyView allowed, max, percent, yielding, lateralTorsionalBuckling, localBuckling, flangeLocalBuckling, compressionFlangeLocalBuckling, webLocalBuckling, compressionStemLocalBuckling;
        public override void create()
        {
            var g = (NiceVerticalGraphWidget)wdg;
            allowed = new DetailsPropertyView(); AddSubview(allowed);
            allowed.label.text = "Allowed positive moment";
            g.wg.property1 = allowed;

            max= new DetailsPropertyView(); AddSubview(max);
            max.label.text ="Max. positive moment";
            g.wg.property2 = this.max;

            percent= new DetailsPropertyView(); AddSubview(percent);
            percent.label.text =labels.percentLimit;
            g.wg.property3 = percent;

            yielding= new DetailsPropertyView(); AddSubview(yielding);
            yielding.label.text = "Yielding";
            g.wg.property4 = yielding;

            lateralTorsionalBuckling = new DetailsPropertyView(); AddSubview(lateralTorsionalBuckling);
            lateralTorsionalBuckling.label.text = "Lateral-Torsional Buckling";
            g.wg.property5 = lateralTorsionalBuckling;

            localBuckling = new DetailsPropertyView(); AddSubview(localBuckling);
            localBuckling.label.text = "Local Buckling";
            g.wg.property6 = localBuckling;

            flangeLocalBuckling = new DetailsPropertyView(); AddSubview(flangeLocalBuckling);
            flangeLocalBuckling.label.text = "Flange Local Buckling";
            g.wg.property7 = flangeLocalBuckling;

            compressionFlangeLocalBuckling = new DetailsPropertyView(); AddSubview(compressionFlangeLocalBuckling);
            compressionFlangeLocalBuckling.label.text = "Comp. Flange Local Buckling";
            g.wg.property8 = compressionFlangeLocalBuckling;

            webLocalBuckling = new DetailsPropertyView(); AddSubview(webLocalBuckling);
            webLocalBuckling.label.text = "Web Local Buckling";
            g.wg.property9 = webLocalBuckling;

            compressionStemLocalBuckling = new DetailsPropertyView(); AddSubview(compressionStemLocalBuckling);
            compressionStemLocalBuckling.label.text = "Comp. Stem Local Buckling";
            // Slots run from property1 to property10 in the order the rows are created, so
            // reordering these blocks moves rows between slots.
            g.wg.property10 = compressionStemLocalBuckling;
        }
        public override void receiveProps(diagrams_update update)
        {
            base.receiveProps(update);

            var g = (NiceVerticalGraphWidget)wdg;
            var plots = update.momentPlots;
            // The span only grows: a previous span of 120 with a new plots.span of 80 stays at
            // 120, so the graph does not shrink when values drop. The minimum, mi, is taken fresh
            // from the plots each time.
            g.graph.possibleYSpan =Max( g.graph.possibleYSpan ,plots.span);
            g.graph.mi = plots.min;

            var _theme = theme.instance;

            // Every row reads from update.results, and the limit state rows all come from
            // flexure_limit_states.
            var equations = update.results;

            if (show)
            {
                showResult(allowed, equations.flexure_bending_s);
                showResult(max, equations.flexure_bending_IS);
                // flexure_bending_ff.result is a ratio written as a percentage, so 0.6 becomes 60.
                // This row goes through writeRow rather than showResult.
                writeRow(percent, equations.flexure_bending_ff.result * 100, null);
                showResult(yielding, equations.flexure_limit_states.yielding);
                showResult(lateralTorsionalBuckling, equations.flexure_limit_states.lateralTorsionalBuckling);
                showResult(localBuckling, equations.flexure_limit_states.localBuckling);
                showResult(flangeLocalBuckling, equations.flexure_limit_states.flangeLocalBuckling);
                showResult(compressionFlangeLocalBuckling, equations.flexure_limit_states.compressionFlangeLocalBuckling);
                showResult(webLocalBuckling, equations.flexure_limit_states.webLocalBuckling);
                showResult(compressionStemLocalBuckling, equations.flexure_limit_states.compressionStemLocalBuckling);
            }

            // Shared formatting for each row, set again on every update before
            // colorsForDocumentMode_and_error runs: black text, cleared reference variables, value
            // and unit text from result.result in the unit system set by englishUnits, and a very
            // pale background.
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
