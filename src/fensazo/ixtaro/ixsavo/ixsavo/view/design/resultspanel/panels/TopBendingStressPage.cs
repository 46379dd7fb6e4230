/*
 * Results panel page for top bending stress, checking tension and compression separately. Its
 * title is prefixed with plotName and its code is ST. Unlike the other pages here, it leaves width
 * as ChartPage sets it. create builds two groups of three rows (strength, maximum, percent) in
 * slots 1 to 6. receiveProps fits the graph to topBendingStressPlots and writes both groups
 * through writeStressRows, using material strengths at the update's temperature and humidity.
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
using ixsavo.model.crosssections;
using ixsavo.model.beam;
using ixsavo.model.equations;
using ixsavo.model.labels;
using ixsavo.model.solver;
using ixsavo.model.strength;
using ixtaro.library;
using ixtaro.numerics;

namespace ixsavo.view.design.resultspanel.panels
{
    class TopBendingStressPage:ChartPage,ResultsPage
    {
        public override string title
        {
            get
            {
                return plotName + " "+labels.topbendingstress;
            }
        }
        public TopBendingStressPage()
        {
            code = "ST";
            wdg = new NiceVerticalGraphWidget();
        }
        DetailsPropertyView strenghTension, maxTension, percentTension, strengthCompression, maxCompression, percentCompression;
        public override void create()
        {
            var g = (NiceVerticalGraphWidget)wdg;
            strenghTension = new DetailsPropertyView(); AddSubview(strenghTension);
            strenghTension.label.text = "Max. allowed tension";
            g.wg.property1 = strenghTension;

            maxTension= new DetailsPropertyView(); AddSubview(maxTension);
            maxTension.label.text = "Max. tension";
            g.wg.property2 = maxTension;

            percentTension= new DetailsPropertyView(); AddSubview(percentTension);
            percentTension.label.text =labels.percentLimit;
            g.wg.property3 = percentTension;

            strengthCompression= new DetailsPropertyView(); AddSubview(strengthCompression);
            strengthCompression.label.text = "Max. allowed compression";
            g.wg.property4 = strengthCompression;

            maxCompression= new DetailsPropertyView(); AddSubview(maxCompression);
            maxCompression.label.text = "Max. compression";
            g.wg.property5 = maxCompression;

            percentCompression= new DetailsPropertyView(); AddSubview(percentCompression);
            percentCompression.label.text =labels.percentLimit;
            g.wg.property6 = percentCompression;

        }
        public override void receiveProps(diagrams_update update)
        {
            base.receiveProps(update);
            var g = (NiceVerticalGraphWidget)wdg;
            g.graph.possibleYSpan = Max(g.graph.possibleYSpan, update.topBendingStressPlots.span);
            g.graph.mi = update.topBendingStressPlots.min;

            var plots = update.topBendingStressPlots;
            // Only the positive side counts as tension and only the negative side as compression,
            // each floored at 0. A max of 5 and a min of -8 give 5 and 8, while an all-negative
            // curve with a max of -2 gives a tension of 0.
            writeStressRows(strenghTension, maxTension, percentTension, materialStrength(m => m.tensileStress(update.temperature, update.humidity)), Max(0, plots.max), pressure);
            writeStressRows(strengthCompression, maxCompression, percentCompression, materialStrength(m => m.compressiveStress(update.temperature, update.humidity)), Max(0, -plots.min), pressure);
        }
        /// <summary>
        /// Plate partitions go to the base's showPlates, together with the design flag and the
        /// optional view flags.
        /// </summary>
        public void receiveProps((EquationPartition[] plates, bool isDesign, view_output_flags? viewFlags) props)
        {
            showPlates(props.plates, props.isDesign, props.viewFlags);
        }
        public override void triggerClearInteractionConditionally(FocusableView excludedView)
        {
            ((NiceVerticalGraphWidget)wdg).graph.clearInteraction(excludedView);
        }
    }
}
