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

namespace ixsavo.view.design.editor
{
    class DesignBeamView : jalrofen.view.APortableView
    {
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
            addButton.setButtonImage_emin(SystemIcons.AddCase, Layout.PlusIcon, UIControlState.Normal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();

            addButton.onClick += _ => deliver();

            [MethodImpl(MethodImplOptions.NoInlining)]
            void deliver()
            {
                var temp = _designViewController.model.combinations.loadCasesToShowInStandaloneLoadCombinationLayout;
                if (_designViewController.load_case_id.isValue(out _))
                {
                    temp = temp.included_too(_designViewController.load_case_id.ise());
                }
                _designViewController.whenRequestAddToCaseChanged(temp);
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

        public double? layoutWidth { [MethodImpl(MethodImplOptions.NoInlining)] set => _layoutWidth = value; }
        public bool isMultiColumn { [MethodImpl(MethodImplOptions.NoInlining)] set => _isMultiColumn = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            if (Layout.Workspace.Density is var density)
            {
                addButton.Frame = (new CGPoint(density + 8, frame.height - density - 8), size2.same(density));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            {
                SystemIcons.Beam?.Draw(new CGRect(5, 5, Layout.BigIconSize, Layout.BigIconSize), 1, UIViewContentMode.ScaleAspectFill);
            }
            _designViewController.sectionFrame?.values(let.beamView).with(((BindableLabelController label, rectangle rect) entry) =>
                {
                    entry.label.paintMyLabel(entry.rect);
                });
            _designViewController.sectionFrame?.values(let.dimensionBetweenBeams).with(((BindableLabelController label, rectangle rect) entry) =>
            {
                entry.label.paintMyLabel(entry.rect);
            });
            setButtonVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void drawFrontLayer(IGraphics g)
        {
            {
                g.drawString(this.m.structure.name, Layout.BeamNameLabelRect.XY, Layout.Workspace.Density, Color.purple, false);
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
            addButton.hidden = !_designViewController.load_case_id.isValue(out _);
        }
    }
}
