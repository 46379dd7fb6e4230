using System;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.app.delegates;
using ixsavo.view.min.geometry;
using ixsavo.view.min.plot;
using ixsavo.view.min.diagrams;
using ixsavo.view.design.editor;
using ixsavo.view.beam.design.keys;
using ixsavo.view.design.controller;
using ixsavo.model.strength;
using ixsavo.view.candy;
using ixsavo.view.resources.assets;
using static ixtaro.library.Math;
using calvovik.font;
using static ixsavo.app.@static.local;
using static ixsavo.view.min.plot.chart_main_class;
using ixsavo.view.crosssections.settings;
using static ixsavo.@static.haptics;
using ixsavo.view.core.uikit;
using static jalrofen.drawing.Colors;
using ixtaro.numerics;
using ixsavo.model.calculation;
using ixsavo.model.settings;

namespace ixsavo.view.design.plot
{
    class DiagramView:ixsavo.view.design.editor.DesignDiagramsView
    {
        DiagramViewHelper diagramHelper;
        BeamDesignViewController beamDesignController;

        public DiagramViewHelper helper {
            get => diagramHelper;
            set
            {
                diagramHelper = value;
                diagramHelper.ixsavo_canvas.context = this;
                diagram.canvas = diagramHelper.ixsavo_canvas;
                nice.graph = diagramHelper.group;
            }
        }
        public BeamDesignViewController designController { set => beamDesignController = value; }

        public bool isReadOnly
        {
            set { diagramHelper.ixsavo_programmatic_canvas.interactiveReadOnlyMode = value; }
        }

        bool isSelected {
            set {
                if(value)
                {
                    this.BackgroundColor = theme.echt_red.withAlphaComponent(0.05f);
                }
                else
                {
                    this.BackgroundColor = theme.transparent;
                }
            }
        }
        RoundRectangleButtonUIViewEx openButton = new RoundRectangleButtonUIViewEx(" > ");
        public override void create()
        {
            base.create();

            this.AddSubview(openButton);
            openButton.onClick = _ =>
            {
                beamDesignController.onDiagramSelected(this);
            };
        }
        public override void style()
        {
            base.style();
        }
        public override void wireEvents()
        {
            base.wireEvents();
        }
        public override void unwireEvents()
        {
            base.unwireEvents();
        }
        bool drawOpenView = false;
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            openButton.Frame = new jalrofen.drawing.rectangle(Bounds.right - 40 - 44 - 44, 0, 40 + 44 + 44, Bounds.height);
            var wide = shrink(12 % mm);
            if(diagramHelper.ixsavo_programmatic_canvas != null && !((IView)this).isLayoutKnown)
            diagramHelper.ixsavo_programmatic_canvas.moveDividerTo(diagramHelper.ixsavo_programmatic_canvas.xMin - wide);
            drawOpenView = beamDesignController?.selectedDiagram == this;
        }
        public override void paint(jalrofen.drawing.IGraphics g)
        {
            base.paint(g);
            openButton.Frame = new jalrofen.drawing.rectangle(Bounds.right - 40 - 44 - 44, 0, 40 + 44 + 44, Bounds.height);
        }

        internal void receiveProps(diagrams_update update)
        {
            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.tensilePlots.span);
            nice.graph.mi = update.tensilePlots.min;

            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.compressionPlots.span);
            nice.graph.mi = update.compressionPlots.min;

            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.momentPlots.span);
            nice.graph.mi = update.momentPlots.min;

            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.shearPlots.span);
            nice.graph.mi = update.shearPlots.min;

            isSelected = update.isSelected;
            var ip = beamDesignController?.designModeController?.horizontalPointer ?? null;
            if (ip != null)
            {
                nice.graph.receiveProps(ip);
            }

            interaction.setRange(0, update.beamLength);
            diagramHelper.ixsavo_programmatic_canvas.receiveProps(update);
        }

        internal void receiveProps(horizontal_pointer_results? update)
        {
            nice.graph.receiveProps(update??new ixsavo.model.calculation.horizontal_pointer_results { x=.5f,positionAlongGraph_0_1=.5});
        }
        /// <summary>Writes what the diagram shows (its quantity, with the units of its kind) in its read view.</summary>
        public void setDescription(string description, UnitType unitType) => readView.text = description;

        public void setSelected(bool value)
        {
            this.isSelected = value;
        }
    }
}
