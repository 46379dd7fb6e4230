using beamer.common;
using beamer.common.render;
using beamer.common.transform;
using beamer.model.db;
using beamer.model.load;
using beamer.model.shape;
using beamer.model.shape.load;
using beamer.view.components;
using frame.app;
using frame.controller;
using frame.model.load;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.store.json;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.app;
using System.Runtime.CompilerServices;
using ixsavo.controller.settings;
using ixsavo.view.screen;

namespace ixsavo.view.components
{
    class ReadOnlyCrossSectionView : APortableView
    {
        #region properties
        public SectionLayoutOptions layoutOptions;
        public BeamSprite BeamSprite;
        public bool autoSetClientRectangleOnSprite { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
        public shape_property_key? selectedColumn;

        bool latestTouchIsInsideFrame = false;
        number_display_formatting _notation = number_display_formatting.humanReadable;
        public number_display_formatting notation { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
        jalrofen.config.LightweightUserUnitsFacade _userUnits;
        public jalrofen.config.LightweightUserUnitsFacade userUnits { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
        #endregion

        #region assets

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
        }

        #endregion
    }

}
