using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.model.calculation;
using ixsavo.view.min.plot;
using ixsavo.view.design.plot;

namespace ixsavo.view.design.editor
{
    /// <summary>
    /// The card's parts, top to bottom: the tap readout, the read view, the misc row (check locks), the
    /// autoscale control, the diagram and the chart's labels; a separator under them. The handlers the
    /// interaction controller calls back.
    /// </summary>
    partial class DesignDiagramsView : IView
    {
        bool IView.isLayoutKnown => laidOut;
        bool laidOut;

        readonly APortableView sepLn = new APortableView();
        /// <summary>The diagram's area as the interaction controller sees it.</summary>
        readonly DiagramsView diagramsView = new DiagramsView();
        /// <summary>The controller the card hands its touches to.</summary>
        internal DiagramsInteractionController interaction => controller_;
        protected readonly ChartLabelsView charView = new ChartLabelsView();
        protected readonly DiagramPlotView diagram = new DiagramPlotView();
        protected readonly DiagramMiscView designDiagramMisc = new DiagramMiscView();
        /// <summary>The value at the ruler, written over the card.</summary>
        protected readonly PortableLabelView tapReadout = new PortableLabelView();
        protected readonly PortableLabelView readView = new PortableLabelView();

        /// <summary>The card's graph: its diagram.</summary>
        protected NiceVerticalGraphWidget nice => diagram;

        double scrollPosY;

        /// <summary>The label the controller marks as selected.</summary>
        object lastLabelController => controller_.selectedMarker;

        static bool objectEquals(object a, object b) => Equals(a, b);

        /// <summary>Touches on the diagram are the card's (the scroll view does not take them).</summary>
        bool preventsDefault(touch_args args) => diagram.frame.contains(args.location);

        void raycast_held(touch_args args) => diagram.raycast_hold = args.location - (Vector)diagram.frame.origin;

        /// <summary>Lets go of the held interaction of that kind.</summary>
        void custom_release(string kind)
        {
            diagram.raycast_hold = null;
            onUpdateViewModel();
        }

        /// <summary>A ring around the point a finger holds on the diagram.</summary>
        void paintActiveInteractableOverlay(IGraphics g)
        {
            if (diagram.raycast_hold is Vector p) g.stroke_circle(diagram.frame.origin + p, 12, theme.accent);
        }

        /// <summary>The card redraws with its diagram.</summary>
        public override void invalidate()
        {
            base.invalidate();
            diagram.invalidate();
        }

        void willChangeAction() => invalidate();

        void didChangeListener()
        {
            onUpdateViewModel();
            invalidate();
        }

        /// <summary>The ruler moved: the diagram reads its value there.</summary>
        void pointDidChange(horizontal_pointer_results? pointer)
        {
            nice.graph.receiveProps(pointer);
            diagram.invalidate();
        }

        /// <summary>A tap on the diagram clears the selection and marks the line at the pointer.</summary>
        void beamDiagramOnClick(IPortableView sender)
        {
            controller_.onClearSelectionConditionally();
            onMarkClicked?.Invoke(new diagram_list_line { lineId = "pointer_x", at = controller_.pointer?.positionAlongGraph_0_1 });
        }

        /// <summary>What a mark (a line) clicked on the diagram does.</summary>
        public System.Action<diagram_list_line> onMarkClicked;

        /// <summary>The section's diagrams shown with these (none: none are), and the view the diagrams take their data from.</summary>
        public System.Func<DesignDiagramsView, DesignVerticalDiagramsView> maybeVerticalDiagramsView;
        public DesignVerticalDiagramsView viewDataSource { get; set; }

        /// <summary>Whether the diagrams are of a model seen in three dimensions (from its side and its top); a beam's are not.</summary>
        public bool threeDimensional { get; set; }

        /// <summary>The diagram takes the update (inSubview: as a part of a view that lays it out).</summary>
        public void handleModelUpdate(diagrams_update update, bool inSubview)
        {
            diagram.canvas?.receiveProps(update);
            if (!inSubview) setNeedsLayout();
        }

        /// <summary>The diagrams draw again.</summary>
        public void invalidateDiagrams() => invalidate();

        void plotCharLabelOnClick(IPortableView sender)
        {
            charView.descriptiveCoordinateFrame = !charView.descriptiveCoordinateFrame;
            charView.invalidate();
        }

        void diagramCheckLocksClicked(IPortableView sender)
        {
            var locks = designDiagramMisc.diagram_checklocks;
            locks.isLocked = !locks.isLocked;
            diagram.autoscale = !locks.isLocked;
            diagram.invalidate();
        }
    }
}
