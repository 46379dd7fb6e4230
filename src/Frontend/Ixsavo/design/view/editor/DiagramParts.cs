using System;
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;

namespace ixsavo.view.design.editor
{
    /// <summary>A view that tells its click listeners when a touch ends inside it.</summary>
    class ClickableView : APortableView
    {
        readonly List<Action<IPortableView>> clickListeners = new List<Action<IPortableView>>();

        public void addOnClickListener(Action<IPortableView> listener) => clickListeners.Add(listener);
        public void removeOnClickListener(Action<IPortableView> listener) => clickListeners.Remove(listener);

        protected override void touchesEnded(touch_args args)
        {
            if (!bounds.contains(args.location)) return;
            foreach (var l in clickListeners.ToArray()) l(this);
        }
    }

    /// <summary>
    /// The diagram of a diagram card: it paints its canvas (caption, curves, labels) and keeps the point
    /// a finger holds on it. It is the card's graph widget.
    /// </summary>
    class DiagramPlotView : NiceVerticalGraphWidget
    {
        readonly List<Action<IPortableView>> clickListeners = new List<Action<IPortableView>>();

        public DiagramViewHelper.DiagramCanvas canvas;
        /// <summary>The diagram scales itself to its curves (false: its scale is locked).</summary>
        public bool autoscale = true;
        public bool is_design;
        /// <summary>The autoscale control shown over design diagrams.</summary>
        public readonly APortableView autoscaleView = new APortableView();
        /// <summary>The point a finger holds on the diagram, in its coordinates.</summary>
        public Vector? raycast_hold;
        /// <summary>The label the diagram's selection marks.</summary>
        public object labelController;

        /// <summary>The cross-section the diagram draws (a cross-section card's), and its results' controller.</summary>
        public object crossSectionController_;
        public ixsavo.view.design.controller.CrossSectionDiagramsResultsController crossSectionDiagramsResultsController_;

        public void addOnClickListener(Action<IPortableView> listener) => clickListeners.Add(listener);
        public void removeOnClickListener(Action<IPortableView> listener) => clickListeners.Remove(listener);

        /// <summary>The finger on the diagram is also its card's, which moves the ruler under it: the diagram hands its touches
        /// on to its parent (in the parent's coordinates), as on iOS a view hands on the touches it does not handle.</summary>
        void handOn(touch_phase phase, touch_args args) =>
            Parent?.touched(phase, new touch_args { location = args.location + (Vector)frame.origin, velocity = args.velocity });

        protected override void touchesBegan(touch_args args) => handOn(touch_phase.began, args);
        protected override void touchesMoved(touch_args args) => handOn(touch_phase.moved, args);
        protected override void touchesCancelled(touch_args args) => handOn(touch_phase.cancelled, args);

        protected override void touchesEnded(touch_args args)
        {
            handOn(touch_phase.ended, args);
            if (!bounds.contains(args.location)) return;
            foreach (var l in clickListeners.ToArray()) l(this);
        }

        /// <summary>Paints the diagram over what its card drew, in its own frame.</summary>
        public void paintDiagramOnTopOf(IGraphics g)
        {
            g.PushTransform(frame.origin);
            paint(g);
            g.PopTransform();
        }

        public override Vector preferredSize(double width, double height, IGraphics g) => new Vector(width, graphHeight);

        public override void paint(IGraphics g)
        {
            if (canvas != null) canvas.paint(g, bounds);
            else base.paint(g);
        }
    }

    /// <summary>The chart's labels under the diagram, each made by labelsView's factory.</summary>
    class ChartLabelsView : ClickableView
    {
        /// <summary>Whether the labels write where they are along the beam.</summary>
        public bool descriptiveCoordinateFrame;
        public readonly labels_view labelsView = new labels_view();

        public class labels_view
        {
            public Func<PlotLabelViewModel, BindableLabel> labelControllerFor;
        }

        public override Vector preferredSize(double width, double height, IGraphics g) => new Vector(width, 24);
    }

    /// <summary>The misc row of a diagram card: the check-locks toggle.</summary>
    class DiagramMiscView : APortableView
    {
        public readonly CheckLocksButton diagram_checklocks = new CheckLocksButton();

        public override void create() => addSubview(diagram_checklocks);

        public override void LayoutSubviews() => diagram_checklocks.frame = new rectangle(Math.Max(0, width - 44), 0, 44, Math.Min(44, height));
    }

    /// <summary>Locks (or unlocks) the diagram's scale.</summary>
    class CheckLocksButton : ClickableView
    {
        public bool isLocked;
        public object modelController;
    }
}
