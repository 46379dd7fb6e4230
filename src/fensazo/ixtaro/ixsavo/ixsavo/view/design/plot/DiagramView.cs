/*
 * Shows one beam diagram in the design editor and feeds it the solver's plot data. A parent
 * controller assigns helper and designController before layout, updates or taps. LayoutSubviews,
 * receiveProps and the open button's click all dereference them without null checks.
 * receiveProps(diagrams_update) merges the vertical range of four plot sets into the graph, passes
 * on the current horizontal pointer, sets the horizontal range to the beam length and rewrites the
 * caption with the user's units. The pointer overlay and the selection tint are set separately
 * through overlay, overlayLn and setSelected.
 */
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

        /// <summary>
        /// Assigning a helper binds its canvas back to this view and shares that canvas and the
        /// helper's group with the diagram and the graph. The other members dereference
        /// diagramHelper, so this must be set first.
        /// </summary>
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

        /// <summary>
        /// Selection shows only as a background: the theme's red at 5% opacity when selected,
        /// transparent otherwise.
        /// </summary>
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
                // Tapping hands this view to the design controller as the chosen diagram, so
                // designController must be set before the first tap.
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
        /// <summary>
        /// True while the design controller's selectedDiagram is this view. It is refreshed on each
        /// layout and is false when no controller is set.
        /// </summary>
        bool drawOpenView = false;
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Pins the open button to a full-height strip 128 wide (40 + 44 + 44) at the right
            // edge; with Bounds.right at 400 the strip starts at 272. paint repeats this, so the
            // frame follows the bounds between layouts.
            openButton.Frame = new jalrofen.drawing.rectangle(Bounds.right - 40 - 44 - 44, 0, 40 + 44 + 44, Bounds.height);
            var wide = shrink(12 % mm);
            // The canvas divider moves only while this view's layout is not yet known. It goes to
            // the canvas's xMin less the shrunk fixed width, and later layouts leave it alone.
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
            // possibleYSpan only grows: it keeps the largest of its previous value and the four
            // plot spans, even across updates. With a previous 10 and spans 4, 12, 8 and 6 it
            // becomes 12.
            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.tensilePlots.span);
            // mi restarts from the tensile minimum on each update and is then lowered to the
            // smallest of the four minima. Tensile -2, compression -5, moment 1 and shear -3 give
            // -5.
            nice.graph.mi = update.tensilePlots.min;

            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.compressionPlots.span);
            if (update.compressionPlots.min < nice.graph.mi) nice.graph.mi = update.compressionPlots.min;

            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.momentPlots.span);
            if (update.momentPlots.min < nice.graph.mi) nice.graph.mi = update.momentPlots.min;

            nice.graph.possibleYSpan = Max(nice.graph.possibleYSpan, update.shearPlots.span);
            if (update.shearPlots.min < nice.graph.mi) nice.graph.mi = update.shearPlots.min;

            isSelected = update.isSelected;
            // When no pointer is available the graph keeps the pointer it last received.
            var ip = beamDesignController?.designModeController?.horizontalPointer ?? null;
            if (ip != null)
            {
                nice.graph.receiveProps(ip);
            }

            // The horizontal interaction range always starts at 0 and spans the beam length.
            interaction.setRange(0, update.beamLength);
            // The update's diagram caption is preferred and the stored description is the
            // fallback; either one gets the user's units through describe.
            readView.text = describe(update.diagram?.caption ?? description, update.userUnits);
            diagramHelper.ixsavo_programmatic_canvas.receiveProps(update);
        }

        internal void receiveProps(horizontal_pointer_results? update)
        {
            // A null pointer is replaced by one at the middle of the graph, with x and
            // positionAlongGraph_0_1 both 0.5.
            nice.graph.receiveProps(update??new ixsavo.model.calculation.horizontal_pointer_results { x=.5f,positionAlongGraph_0_1=.5});
        }
        string description;
        UnitType unitType;

        /// <summary>Writes what the diagram shows (its quantity, with the units of its kind) in its read view.</summary>
        public void setDescription(string description, UnitType unitType)
        {
            (this.description, this.unitType) = (description, unitType);
            // The text is shown as given; the unit rewrite happens when receiveProps calls
            // describe.
            readView.text = description;
        }

        /// <summary>The description with the user's units of its kind in place of the ones it is written with.</summary>
        string describe(string text, jalrofen.config.LightweightUserUnitsFacade units)
        {
            // Stress maps to pressure and deflection to length. Any other unit type leaves the
            // text unchanged.
            MeasurementType? kind = unitType switch
            {
                UnitType.force => MeasurementType.force,
                UnitType.moment => MeasurementType.MOMENT,
                UnitType.deflection => MeasurementType.length,
                UnitType.stress => MeasurementType.PRESSURE,
                _ => null,
            };
            // The unit part starts at the last '(', and everything from there to the end is
            // replaced. With "Shear (lb)" and a force unit named N the result is "Shear (N)".
            // Without a '(' or without units the text is returned as is.
            var open = text?.LastIndexOf('(') ?? -1;
            return kind is MeasurementType k && units != null && open >= 0 ? text.Substring(0, open) + "(" + units.unitInfo(k).name() + ")" : text;
        }

        diagram_point_collection _overlay;

        /// <summary>The pointer's points over the diagram; its line shows where overlayLn gives one.</summary>
        public diagram_point_collection overlay { set => _overlay = value; }

        /// <summary>The pointer's line over the diagram (none: no line): the graph draws it with the value it reads.</summary>
        public diagram_list_line overlayLn
        {
            set
            {
                // The pointer from overlay is passed only when the line has an at value; otherwise
                // null is passed. overlay must be set before this for a pointer to show.
                nice.graph.receiveProps(value?.at != null ? _overlay?.pointer : null);
                invalidate();
            }
        }

        /// <summary>A line drawn over a diagram: its key, its style and whether it is one of the data's curves.</summary>
        public class plot_line
        {
            public enum line_style { Solid }

            public string key;
            public line_style style;
            public bool isData;

            /// <summary>
            /// Factory that fills all three fields in one call.
            /// </summary>
            public static plot_line invent(string key, line_style style, bool isData) => new plot_line { key = key, style = style, isData = isData };
        }

        public void setSelected(bool value)
        {
            this.isSelected = value;
        }
    }
}
