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
        /// <summary>The design's controller; the card's inputs start number entry on its numpad.</summary>
        public BeamDesignViewController controller { get => _controller; [MethodImpl(MethodImplOptions.NoInlining)]set { _controller = value; foreach (var input in System.Linq.Enumerable.OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>(children)) { input.numpadController = value?.inputFocusController; input.userUnits = () => value?.userUnits; } } }

        jalrofen.view.IPortableView[]? _layoutChildren;
        protected jalrofen.view.IPortableView[] layoutChildren { [MethodImpl(MethodImplOptions.NoInlining)]set { _layoutChildren = value; } }

        bool _isMultiColumn = false;
        public bool isMultiColumn { [MethodImpl(MethodImplOptions.NoInlining)]set { _isMultiColumn = value; } }

        bool _drawSeparator = true;
        public bool drawSeparator { [MethodImpl(MethodImplOptions.NoInlining)]set { _drawSeparator = value; } }

        protected double leftColumnWidth;

        /// <summary>The design's controller, as the cards' edits name it.</summary>
        protected BeamDesignViewController design => _controller;
        /// <summary>The design the card shows: its controller's design as it stands.</summary>
        public ixsavo.model.design.BeamAnalysisFile model { get => _controller?.model.design as ixsavo.model.design.BeamAnalysisFile ?? shown; set => shown = value; }
        ixsavo.model.design.BeamAnalysisFile shown;
        /// <summary>The card's title, at its top.</summary>
        protected readonly PortableLabelView titleLabel = new PortableLabelView();
        /// <summary>Where the cards put their views: the card itself.</summary>
        protected Card content => this;
        public void Add(jalrofen.view.IPortableView view) => addSubview(view);
        /// <summary>The card's boxes: its padding, its right margin, the rectangle it paints beyond its frame.</summary>
        public jalrofen.view.Padding padding { get; set; }
        public double MarginRight { get; set; }
        public rectangle? geometryOutset { get; set; }
        /// <summary>How far down the card's content reaches (its natural height).</summary>
        protected double contentBottom;



        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void paint(IGraphics g)
        {
            // The separator is on by default and drawn at the bottom of the frame.
            if (_drawSeparator) drawSeparatorLine(g, frame, null, _isMultiColumn);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawSeparatorLine(IGraphics g, rectangle frame, double? y = null, bool isMultiColumn = false)
        {
            // Half a unit up from the bottom centres the 1-wide line on the last row, so it stays
            // inside the frame: a height of 44 puts it at 43.5, covering 43 to 44.
            var lineY = y ?? frame.height - 0.5;
            // The line starts at 16, the title's left edge, unless the card is multi-column, in
            // which case it runs the full width.
            g.drawLine(new point(isMultiColumn ? 0 : 16, lineY), new point(frame.width, lineY), 1, jalrofen.core.config.theme.current.hairlineColor);
        }

        /// <summary>Takes the design to show, then lays out and paints anew.</summary>
        public void update(ixsavo.model.design.BeamAnalysisModel design)
        {
            // A design that is not a BeamAnalysisFile assigns null, so the card falls back to its
            // controller's design, if any.
            model = design as ixsavo.model.design.BeamAnalysisFile;
            setNeedsLayout();
            invalidate();
        }

        /// <summary>A value in SI units, as the cards show it (none: none).</summary>
        protected static ixtaro.numerics.value_with_units? si(double? value, ixtaro.numerics.MeasurementType type) => value is double v
            ? ixtaro.numerics.value_with_units.fromDouble(v, LightweightUserUnitsFacade.createDefaults().unitInfo(type)) : null;

        /// <summary>The bounds less the card's margins (its right margin, the given minimums elsewhere), and those margins.</summary>
        protected void outset_margin(ref rectangle bounds, int minX, int minY, out rectangle padded, out jalrofen.view.Padding margins)
        {
            // The right margin is never less than the left: with minX 16, a MarginRight of 24
            // gives 24 and a MarginRight of 0 gives 16.
            margins = new jalrofen.view.Padding(minX, minY, System.Math.Max(minX, MarginRight), minY);
            padded = bounds.inin(margins);
        }

        protected static jalrofen.view.Padding new_padding(double left, double top, double right, double bottom) => new jalrofen.view.Padding(left, top, right, bottom);

        /// <summary>The card shows what it grays out (values the design does not take) in their style again.</summary>
        protected void setGrayOuts() => style();

        /// <summary>A value of the card was edited: it paints anew.</summary>
        protected void onEdited(ixtaro.numerics.value_with_units? value) => invalidate();

        /// <summary>The input's value, typed, is written into the design's part of type T (its material, its section's properties) through the design's history.</summary>
        protected void wire<T>(System.Action<ixtaro.numerics.value_with_units?> onEdited, ixsavo.view.design.numpad.ValueWithUnitsInputView input, System.Func<T, ixtaro.numerics.value_with_units?, T> with) =>
            input.onValueChanged = value => { onEdited(value); design.editController.editDesignPart(with, value); };

        /// <summary>
        /// This only sets the flag; no repaint is asked for.
        /// </summary>
        public void addBottomSeparator() => drawSeparator = true;

        /// <summary>Lays the views out in the card, inside the insets from its bounds, row by row; the card's natural height follows.</summary>
        protected void layoutViewsToFit(view_grid grid, UIKit.UIEdgeInsets insets)
        {
            // The area starts below the title; its height is unused, only its top and width
            // matter.
            var area = new rectangle(insets.Left, titleLabel.frame.bottom + insets.Top, width - insets.Left - insets.Right, 0);
            // Columns share the width equally; every row is 50 tall.
            var (cellWidth, rowHeight) = (area.width / grid.columns, 50.0);
            for (var i = 0; i < grid.views.Length; i++)
            {
                // By rows fills across, then down; otherwise down each column first. With 3
                // columns by rows, view 4 lands at row 1, column 1.
                var (row, column) = grid.byRows ? (i / grid.columns, i % grid.columns) : (i % grid.rows, i / grid.rows);
                // A null entry leaves its cell empty.
                if (grid.views[i] != null) grid.views[i].frame = new rectangle(area.x + column * cellWidth, area.y + row * rowHeight, cellWidth, rowHeight);
            }
            // Rows are counted rounding up: 7 views in 3 columns take 3 rows, 150 below the area's
            // top. The maximum keeps the lowest of several grids laid out in one pass.
            contentBottom = System.Math.Max(contentBottom, area.y + (grid.byRows ? (grid.views.Length + grid.columns - 1) / grid.columns : grid.rows) * rowHeight);
        }

        /// <summary>The card is as tall as its laid out content, at that width.</summary>
        public override Vector preferredSize(double width, double height, IGraphics g)
        {
            // The width is set first, so the layout below runs at the width asked about.
            if (width != this.width) frame = frame.withWidth(width);
            // layoutViewsToFit only ever raises contentBottom, so it must start again from the
            // title, or the card could never grow shorter.
            contentBottom = titleLabel.frame.bottom;
            LayoutSubviews();
            // 16 of space is left below the content.
            return new Vector(width, contentBottom + 16);
        }


#region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Card()
        {
            addSubview(titleLabel);
            // The title sits at x 16, the same indent the separator line starts at.
            titleLabel.frame = new rectangle(16, 12, 300, 24);
            titleLabel.isBold = true;
        }

#endregion

#region touch behaviors
        readonly System.Collections.Generic.List<System.Action<object>> clickListeners = new System.Collections.Generic.List<System.Action<object>>();
        public void addOnClickListener(System.Action<object> listener) => clickListeners.Add(listener);

        /// <summary>A touch ending on the card is a click on it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(jalrofen.view.touch_args args)
        {
            base.touchesEnded(args);
            // A touch ending outside the card is not a click. Listeners are called from a copy, so
            // one may add another during the call.
            if (bounds.contains(args.location)) foreach (var listener in clickListeners.ToArray()) listener(this);
        }

#endregion
    }
}
