/*
 * The axial displacement chart page, which adds only its title to the behaviour of
 * `ChartPageWithEquations`.
 */
using beamer.model.chart;
using beamer.model.calculation;
using dike.math.Algebra;
using jalrofen.view;
using ixsavo.view.design.plot;
using ixsavo.view.min.diagrams;
using ixsavo.view.widgets;
using ixsavo.view.gestures;
using jalrofen.drawing; // the colours; a namespace ixsavo.view.color would hide the type color in ixsavo.view
using ixsavo.view.widgets.topsformmenu;
using ixsavo.view.inputaccessory;
using ixsavo.view.animation;
using ixsavo.view.min.units;
using ixsavo.view.components;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.resultspanel.panels {
    class AxialDisplacementPage : ChartPageWithEquations, ResultsPage, IPortableView {
        public override string title {
            get {
                return "Axial displacement";
            }
        }
    }
}
