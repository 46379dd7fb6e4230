using beamer.model.calculation;
using beamer.model.chart;
using beamer.model.collections;
using beamer.model.crosssections;
using beamer.model.crosssections.logic;
using beamer.model.materials;
using dike.lang;
using dike.math.Algebra;
using dike.math.Objects;
using jalrofen.drawing;
using jalrofen.extensions;
using jalrofen.value;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.view.Animation;
using ixtaro.numerics;
using ixtaro.units;
using microzu.tensor;
using ixsavo.model.calculation;
using ixsavo.model.units;
using ixsavo.view.beam;
using jalrofen.drawing; // the colours; a namespace ixsavo.view.color would hide the type color in ixsavo.view
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.controller;
using ixsavo.view.design.plot;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.view.inputaccessory;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;
using ixsavo.view.min.units;
using ixsavo.view.widgets;
using ixsavo.view.widgets.topsformmenu;
using shp.async;
using System.Linq;
using zilch;

namespace ixsavo.view.design.resultspanel.panels {
    class BottomBendingStressPage : ChartPage, ResultsPage, IPortableView {
        DetailsPropertyView strenghTension;
        DetailsPropertyView maxTension;
        DetailsPropertyView percentTension;
        DetailsPropertyView strengthCompression;
        DetailsPropertyView maxCompression;
        DetailsPropertyView percentCompression;

        public override string title {
            get {
                return "Bottom bending stress";
            }
        }

        public override void create() {
            code = "SB";
            wdg = new NiceVerticalGraphWidget();
            base.create();
            strenghTension = new DetailsPropertyView();
            maxTension = new DetailsPropertyView();
            percentTension = new DetailsPropertyView();
            strengthCompression = new DetailsPropertyView();
            maxCompression = new DetailsPropertyView();
            percentCompression = new DetailsPropertyView();
            children =
                children.Concat(
                    strenghTension,
                    maxTension,
                    percentTension,
                    strengthCompression,
                    maxCompression,
                    percentCompression).ToArray();
            addChildren(strenghTension, maxTension, percentTension, strengthCompression, maxCompression, percentCompression);
        }

        public override void receiveProps(diagrams_update update) {
            base.receiveProps(update);
        }

        public override void triggerClearInteractionConditionally(FocusableView excludedView) {
            base.triggerClearInteractionConditionally(excludedView);
        }
    }
}
