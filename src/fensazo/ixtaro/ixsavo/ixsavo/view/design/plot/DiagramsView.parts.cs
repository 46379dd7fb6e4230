using ixsavo.view.design.plot.bottomruler;
using ixsavo.view.design.plot.ruler;

namespace ixsavo.view.design.plot
{
    partial class DiagramsView
    {
        public DiagramsView()
        {
            plotsView = new PlotListView();
            rulerView = new RulerView();
            plotsBottomRulerView = new PlotsBottomRulerView();
        }

        /// <summary>The area the diagrams are drawn in (the plots' frame).</summary>
        public jalrofen.drawing.rectangle DiagramsFrame
        {
            get => plotsView.frame;
            set => plotsView.frame = value;
        }

        /// <summary>Whether the ruler is to be laid out again before it is next drawn.</summary>
        public bool rulerDirty { get; private set; }

        public void setRulerDirty() => rulerDirty = true;

        /// <summary>The stress profiles over the section: the largest along the beam, and the top and bottom fibres' details.</summary>
        public readonly ixsavo.view.design.diagrams.PlotView externalMaxStressVectorView = new(), bottomsideDetailVectorView = new(), topsideDetailVectorView = new();
    }
}
