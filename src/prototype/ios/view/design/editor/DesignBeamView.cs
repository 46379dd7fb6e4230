/*
 * Hosts the beam interaction controller's view as a canvas and passes every touch to that
 * controller. A round plus button at the bottom left toggles the selected load combination. The
 * design view controller must be assigned first, because the interaction controller is reached
 * through it. wireEvents adopts the interaction view and keeps the button on top, and paint and
 * the button's handler hide the button whenever nothing is selected. drawFrontLayer writes the
 * design's title beside the ruler icon that paint draws.
 */
using UIKit;
using CoreGraphics;

using jalrofen.portableUI;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.shapes;

using ixsavo.model.definitions;
using ixsavo.view.accessories;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using ixsavo.view.design.controller;
using jalrofen.vectors;

using jalrofen.app;
using ixtaro.numerics;
using System.Runtime.CompilerServices;
using ixsavo.model.design;

namespace ixsavo.view.design.editor
{
    class DesignBeamView : jalrofen.view.APortableView
    {
        /// <summary>
        /// This is looked up through the design view controller on every access, not stored.
        /// </summary>
        BeamInteractionController controller { [MethodImpl(MethodImplOptions.NoInlining)] get => _designViewController.beamInteractionController; }
        jalrofen.view.APortableView _frontLayerView;
        /// <summary>
        /// The front layer view *may* be an instance of this type so we get a chance to late layout our
        /// front layer so that (we are reasonably sure) our buttons will appear on top of the subviews.
        /// </summary>
        public jalrofen.view.APortableView maybeFrontLayerView { [MethodImpl(MethodImplOptions.NoInlining)] set => _frontLayerView = value; }

        RoundButtonUIViewEx addButton;
        BeamDesignViewController _designViewController;
        public BeamDesignViewController designViewController { [MethodImpl(MethodImplOptions.NoInlining)] set => _designViewController = value; }

        bool _isMultiColumn;
        bool _addClickWired;
        double? _layoutWidth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            base.create();

            addButton = new RoundButtonUIViewEx();
            addButton.parent = this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            base.style();

            addButton.style();
            addButton.icon = "plus";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();

            // The interaction view is added only once; bringing the button forward afterwards
            // keeps it above the canvas so that taps reach it.
            if (controller.view.Parent != this) { addSubview(controller.view); BringSubviewToFront(addButton); }
            // wireEvents can run more than once. The flag keeps a single click handler; without
            // it, each tap would toggle the combination once for every extra handler.
            if (!_addClickWired) { addButton.onClick += _ => deliver(); _addClickWired = true; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            void deliver()
            {
                var temp = _designViewController.model.selectedCombination;
                if (temp != null)
                {
                    // Nothing is toggled when there is no selection, but the visibility refresh
                    // below still runs.
                    _designViewController.toggleCombination(temp);
                }
                setButtonVisibility();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesBegan(touch_args args)
        {
            base.touchesBegan(args);
            // Each touch phase goes to the base view first and then to the interaction controller.
            controller.touchesBegan(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesMoved(touch_args args)
        {
            base.touchesMoved(args);
            controller.touchesMoved(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
            base.touchesEnded(args);
            controller.touchesEnded(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesCancelled(Vector location)
        {
            base.touchesCancelled(location);
            controller.touchesCancelled(location);
        }

        /// <summary>The canvas is half as tall as it is wide, between 200 and 400 points.</summary>
        public override Vector preferredSize(double width, double height, IGraphics g) => new Vector(width, System.Math.Clamp(width / 2, 200, 400));

        public double? layoutWidth { [MethodImpl(MethodImplOptions.NoInlining)] set => _layoutWidth = value; }
        public bool isMultiColumn { [MethodImpl(MethodImplOptions.NoInlining)] set => _isMultiColumn = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            // The interaction view always fills this view; this step is skipped until the design
            // controller is set.
            if (_designViewController != null) controller.view.frame = bounds;
            if (jalrofen.app.Constants.MinimumTouchSize is var density)
            {
                // The button is a square of the minimum touch size, placed one size plus 8 from
                // the left and 8 above the bottom. With a size of 44 and a height of 300, it sits
                // at (52, 248).
                addButton.Frame = new rectangle(density + 8, frame.height - density - 8, density, density);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            {
                // The ruler symbol is skipped if the system has no such image. Apart from this
                // icon, paint only refreshes the button's visibility.
                UIImage.GetSystemImage("ruler")?.Draw(new CGRect(5, 5, 32, 32));
            }
            setButtonVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void drawFrontLayer(IGraphics g)
        {
            {
                // The title starts at x 44, to the right of the 32-point ruler icon drawn at x 5;
                // it is empty when the design is not a BeamAnalysisFile.
                g.drawString((_designViewController.model.design as BeamAnalysisFile)?.title ?? "", 14, new point(44, 24), color.purple);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {
            base.onUpdateViewModel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void setButtonVisibility()
        {
            // The button is hidden exactly when no combination is selected.
            addButton.hidden = _designViewController.model.selectedCombination == null;
        }
    }
}
