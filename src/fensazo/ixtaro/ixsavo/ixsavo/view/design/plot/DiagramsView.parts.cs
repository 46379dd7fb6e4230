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
    }
}
