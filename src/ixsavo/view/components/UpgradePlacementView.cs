/*
 * A view holding three image views, each stretched to the view's full size on layout so that they
 * overlap. styleAcceptingPro paints it in the theme's accent colour and makes its column width and
 * row height the minimum touch size, which sizeToFit then reports. Click listeners are chained
 * onto one multicast delegate. A touch that ends inside the bounds calls them all with this view;
 * touch begin, touch cancel and paint do nothing.
 */
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.app.launching;
using ixsavo.controller;
using ixsavo.view.controllers;
using ixsavo.view.applinking;
using ixsavo.view.screen;

namespace ixsavo.view.components
{
    class UpgradePlacementView : APortableView
    {
        PortableImageView chevron, tray, cross;

        #region create

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            addChildPortableViewsFromProperties();
            base.create();
        }

        #endregion

        #region focus


        #endregion

        #region styles

        /// <summary>Styled as the invitation to upgrade: the accent colour, a touch target's size.</summary>
        public void styleAcceptingPro()
        {
            Background = theme.accent;
            columnWidth = rowHeight = Constants.MinimumTouchSize;
        }

        /// <summary>
        /// Reports the touch-target size only after styleAcceptingPro has run; before that, it
        /// gives whatever column width and row height hold.
        /// </summary>
        public Vector sizeToFit() => new Vector(columnWidth, rowHeight);

        #endregion

        #region connect events

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        #endregion

        #region events

        System.Action<object> onClickListeners;

        /// <summary>
        /// Each listener is appended to the delegate chain, so adding the same one twice makes it
        /// run twice per click.
        /// </summary>
        public void addOnClickListener(System.Action<object> listener) => onClickListeners += listener;

        #endregion

        #region layout

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            // Each image gets a rectangle of the frame's dimensions at the origin, so all three
            // cover the whole view.
            chevron.frame = new rectangle(Frame.dimensions);
            tray.frame = new rectangle (Frame.dimensions);
            cross.frame = new rectangle (Frame.dimensions);

            base.LayoutSubviews();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesBegan(touch_args args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
            // A touch lifted outside the bounds fires nothing; with no listeners added, the
            // null-conditional call is skipped.
            if (bounds.contains(args.location)) onClickListeners?.Invoke(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesCancelled(Vector location)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
        }
        #endregion

        #region constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpgradePlacementView()
        {
        }
        #endregion
    }

}
