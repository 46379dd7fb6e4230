using System.Runtime.CompilerServices;
using beamer.controller;
using beamer.model.load;
using beamer.view.components;
using frame.controller;
using frame.model.load;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.store.json;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.controller;
using ixsavo.controller.beam;
using ixsavo.controller.settings;
using ixsavo.model.load;
using model.project.design.load;
using model.project;
using ixsavo.view.design.controller;

namespace ixsavo.view.components
{
    class Card : APortableView
    {
        #region properties
        BeamDesignViewController _controller;
        public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)]set { _controller = value; } }

        jalrofen.view.IPortableView[]? _layoutChildren;
        protected jalrofen.view.IPortableView[] layoutChildren { [MethodImpl(MethodImplOptions.NoInlining)]set { _layoutChildren = value; } }

        bool _isMultiColumn = false;
        public bool isMultiColumn { [MethodImpl(MethodImplOptions.NoInlining)]set { _isMultiColumn = value; } }

        bool _drawSeparator = true;
        public bool drawSeparator { [MethodImpl(MethodImplOptions.NoInlining)]set { _drawSeparator = value; } }

        protected double leftColumnWidth;



        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g) =>
            drawSeparatorLine(g, frame, null, _isMultiColumn);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawSeparatorLine(IGraphics g, rectangle frame, double? y = null, bool isMultiColumn = false)
        {
        }


#region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Card()
        {
        }

#endregion

#region touch behaviors
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(jalrofen.view.touch_args args)
        {
            base.touchesEnded(args);
        }

#endregion
    }
}
