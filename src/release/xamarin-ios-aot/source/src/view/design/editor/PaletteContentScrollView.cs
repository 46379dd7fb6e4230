/*
 * A vertical scroll view that stacks four cards sharing one design controller: a beam card it
 * always creates, and material, geometry and section cards that are either injected through the
 * setters or created here. LayoutSubviews stacks them at full width and sets the content size to
 * their total height so the whole column scrolls. receiveCardProps pushes a new model into one
 * card and asks for another layout, because that card's height may change. controller must be set
 * before create, since each card receives it when constructed.
 */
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

        public BeamDesignViewController controller { set { _controller = value; } }

        public MaterialCard materialCard { set { _materialCard = value; } }
        public GeometryCardView geometryCardView { set { _geometryCardView = value; } }

        public CrossSectionEditCard crossSectionEditCard { set { _crossSectionEditCard = value; } }

        BeamCard beamCard { set { _beamCard = value; } }

        /// <summary>The palette's cards: the template beam, its material, its geometry and its section.</summary>
        public override void create ()
        {
            // Only the beam card is always new. The other three use ??=, so cards injected by the
            // owner are kept along with whatever controller they already hold.
            beamCard = new BeamCard { controller = _controller };
            _materialCard ??= new MaterialCard { controller = _controller };
            _geometryCardView ??= new GeometryCardView { controller = _controller };
            // The section card takes the same controller, through its designViewController
            // property instead of controller.
            _crossSectionEditCard ??= new CrossSectionEditCard { designViewController = _controller };
            add (_beamCard, _materialCard, _geometryCardView, _crossSectionEditCard);
        }

        /// <summary>The cards one under the other, the full width, each as tall as it needs (the section a square).</summary>
        public override void LayoutSubviews ()
        {
            double y = 0;
            foreach (var card in new IPortableView[] { _beamCard, _materialCard, _geometryCardView, _crossSectionEditCard })
            {
                // A Card reports its own height for the current width, with 0 and null passed as
                // the other constraints. Any other view is made square; at width 375 it is 375
                // tall.
                var height = card is Card c ? c.preferredSize (width, 0, null).y : width;
                card.frame = new rectangle (0, y, width, height);
                y += height;
            }
            // The content height is the sum of all card heights. For example, cards of 200, 150
            // and 180 plus a 375 square give 905.
            contentSize = new jalrofen.vectors.Vector (width, y);
        }

        /// <summary>A card's design changed: the card shows it.</summary>
        public void receiveCardProps ((IPortableView card, BeamAnalysisModel model) _v)
        {
            (_v.card as Card)?.update (_v.model);
            // Layout is requested even when the card is not a Card and no update ran.
            setNeedsLayout ();
        }
    }
}
