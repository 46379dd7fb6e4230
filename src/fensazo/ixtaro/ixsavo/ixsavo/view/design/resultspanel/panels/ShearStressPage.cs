/*
 * Results panel page for shear stress. It extends ChartPage and writes its three rows through
 * writeStressRows on every update, with no show check. It uses page code VC, a
 * NiceVerticalGraphWidget and width 90, and create builds the rows in slots 1 to 3. A second
 * receiveProps overload passes plate partitions to showPlates, and clearing interaction is
 * forwarded to the graph.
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
using ixsavo.model.beam;
using ixsavo.model.solver.units;
using ixsavo.model.equations;
using ixsavo.model.labels;
using ixsavo.model.solver;
using ixsavo.model.strength;

namespace ixsavo.view.design.resultspanel.panels
{
    class ShearStressPage:ChartPage,ResultsPage
    {
        public override string title
        {
            get
            {
                return labels.shearstress;
            }
        }
        public ShearStressPage()
        {
            code = "VC";
            wdg = new NiceVerticalGraphWidget();
            width = 90;
        }
        DetailsPropertyView strength, max, percent;
        public override void create()
        {
            var g = (NiceVerticalGraphWidget)wdg;
            strength = new DetailsPropertyView(); AddSubview(strength);
            strength.label.text = "Tensile strength (Fu)";
            g.wg.property1 = strength;

            max= new DetailsPropertyView(); AddSubview(max);
            max.label.text = "Max. tensile";
            g.wg.property2 = max;

            percent= new DetailsPropertyView(); AddSubview(percent);
            percent.label.text =labels.percentLimit;
            g.wg.property3 = percent;
        }
        public override void receiveProps(diagrams_update update)
        {
            base.receiveProps(update);
            var g = (NiceVerticalGraphWidget)wdg;
            g.graph.possibleYSpan = Max(g.graph.possibleYSpan, update.shearStressPlots.span);
            g.graph.mi = update.shearStressPlots.min;

            var plots = update.shearStressPlots;
            // Compares the material's horizontal stress limit with the largest magnitude on either
            // side of zero; a max of 3 and a min of -7 give 7.
            writeStressRows(strength, max, percent, materialStrength(m => m.maxHorizontalStressLimit()), Max(plots.max, -plots.min), pressure);
        }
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
