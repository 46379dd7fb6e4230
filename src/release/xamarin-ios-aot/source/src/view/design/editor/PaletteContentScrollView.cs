using jalrofen.core;
using jalrofen.utils;
using jalrofen.drawing;
using jalrofen.view;

using ixsavo.model.design;

using ixsavo.view.desktop.button;

using ixsavo.core;

using Color = jalrofen.drawing.color;

using ixsavo.view.design.shapeeditor;
using ixsavo.view.design.cards;
using ixsavo.view.components;

using ixsavo.view.design.materialcard;
using ixsavo.view.design.geometrycard;
using c = ixsavo.model.design.BeamAnalysisModel;
using ixsavo.model.projectdoc;
using ixsavo.view.design.controller;
using System.Runtime.CompilerServices;
using jalrofen.auth;
using jalrofen.analytics;
using ixsavo.services;
using ixsavo.cores;

namespace ixsavo.view.design.editor
{
    internal class PaletteContentScrollView : PortableVerticalScrollView
    {
        BeamDesignViewController _controller;
        MaterialCard _materialCard;
        GeometryCardView _geometryCardView;
        CrossSectionEditCard _crossSectionEditCard;
        BeamCard _beamCard;

        public BeamDesignViewController controller { set {} }

        public MaterialCard materialCard { set {} }
        public GeometryCardView geometryCardView { set {} }

        public CrossSectionEditCard crossSectionEditCard { set {} }

        BeamCard beamCard { set {} }


        public override void create () {}


        public override void LayoutSubviews () {}

        public void receiveCardProps ((IPortableView card, BeamAnalysisModel model) _v) {}
    }
}
