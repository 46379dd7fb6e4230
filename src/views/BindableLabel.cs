using System;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>A label whose text is read from its binding each time it paints.</summary>
    class BindableLabel : PortableLabelView
    {
        readonly Func<BindableLabel, string> binding;
        public BindableLabel(Func<BindableLabel, string> binding) { this.binding = binding; }

        public override void paint(IGraphics g)
        {
            text = binding(this);
            base.paint(g);
        }
    }
}
