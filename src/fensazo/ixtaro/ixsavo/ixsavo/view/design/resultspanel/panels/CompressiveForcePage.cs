/*
 * Shows compression results for a member as a vertical graph sized from the strength plot data,
 * plus six labelled rows: allowed compression, maximum compression, their ratio as a percentage,
 * and three buckling limit states. The constructor installs the graph widget. create builds the
 * rows and binds each one to a numbered slot of that widget. receiveProps then refreshes the graph
 * bounds and the row values on each update. create has to run before receiveProps is called with
 * show set, because the rows are only assigned in create.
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
    class CompressiveForcePage:ChartPageWithEquations,ResultsPage
    {
        public override string title
        {
            get
            {
                return labels.compressiveforce;
            }
        }
        public CompressiveForcePage()
        {
            code = "NC";
            // Both create and receiveProps cast wdg back to NiceVerticalGraphWidget, so putting a
            // different widget type here would make those casts throw.
            wdg = new NiceVerticalGraphWidget();
            width = 90;
        }
        DetailsPropertyView allowedCompression, maxCompresion, compressionRatio, flexuralBucklingXX, flexuralBucklingYY, torsionalBuckling;
        public override void create()
        {
            var g = (NiceVerticalGraphWidget)wdg;
            allowedCompression = new DetailsPropertyView(); AddSubview(allowedCompression);
            allowedCompression.label.text = "Allowed compression";
            g.wg.property1 = allowedCompression;

            maxCompresion = new DetailsPropertyView(); AddSubview(maxCompresion);
            maxCompresion.label.text = "Max. compression";
            g.wg.property2 = maxCompresion;

            compressionRatio = new DetailsPropertyView(); AddSubview(compressionRatio);
            compressionRatio.label.text = "Max. compression ratio";
            g.wg.property3 = compressionRatio;

            flexuralBucklingXX = new DetailsPropertyView(); AddSubview(flexuralBucklingXX);
            flexuralBucklingXX.label.text = "Flexural buckling (XX)";
            g.wg.property4 = flexuralBucklingXX;

            flexuralBucklingYY = new DetailsPropertyView(); AddSubview(flexuralBucklingYY);
            flexuralBucklingYY.label.text = "Flexural buckling (YY)";
            g.wg.property5 = flexuralBucklingYY;

            torsionalBuckling = new DetailsPropertyView(); AddSubview(torsionalBuckling);
            torsionalBuckling.label.text = "Torsional buckling";
            // The rows take slots property1 to property6 in the order they are created, so
            // reordering these blocks moves rows between slots.
            g.wg.property6 = torsionalBuckling;
        }
        public override void receiveProps(diagrams_update update)
        {
            base.receiveProps(update);

            var g = (NiceVerticalGraphWidget)wdg;
            // Max lets the span only grow across updates: a span of 40 followed by one of 25 keeps
            // 40, while the minimum is replaced on every update.
            g.graph.possibleYSpan = Max(g.graph.possibleYSpan, update.strengthPlots.span);
            g.graph.mi = update.strengthPlots.min;

            var _theme = theme.instance;

            var equations = update.results;
            // When show is false only the graph bounds change, and the rows keep their last text.
            if (show)
            {
                showResult(allowedCompression, equations.compression_s);
                showResult(maxCompresion, equations.compression_IS);
                // The ratio is scaled to a percentage, so a result of 0.85 is written as 85.
                writeRow(compressionRatio, equations.compression_ff.result * 100, null);
                showResult(flexuralBucklingXX, equations.compression_limit_states.flexuralBucklingXX);
                showResult(flexuralBucklingYY, equations.compression_limit_states.flexuralBucklingYY);
                showResult(torsionalBuckling, equations.compression_limit_states.torsionalBuckling);
            }

            // Each call resets the text colour, reference variables, value, unit and background,
            // so a row carries nothing over from an earlier update. Both the value and the unit
            // come from result.result in the unit system chosen by englishUnits.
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
