/*
 * Keeps a titled list of cell views, one per list model entry, keyed by entry id. updateViewModels
 * reconciles the cells with the model: a cell is reused when its id survives and its kind still
 * matches, and new cells are added and wired. LayoutSubviews then stacks the cells under the
 * title, and paint draws each one under a dimmed overlay. Subclasses supply the title and the cell
 * factory. The read-only, initialized and multi-column setters reach only the cells that exist
 * when they are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.components;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.loadlist
{
    internal abstract partial class BaseListView : APortableView
    {
        #region visible_components

        /// <summary>
        /// Handed to each cell as it is added. Its input focus controller is also given to every
        /// numeric input inside each cell.
        /// </summary>
        ixsavo.view.design.controller.BeamDesignViewController _designViewController;

        protected abstract BaseCellView createCell();

        protected abstract string titleString { get; }
        PortableLabelView title;

        public ixsavo.view.design.controller.BeamDesignViewController designViewController
        {
            set => _designViewController = value;
        }

        #endregion


        #region state

        bool hasTopInset;
        bool hasExtraInset;
        bool suppressTopInset;
        double titleHeight;

        /// <summary>
        /// Id of the first cell whose inputs hold focus. With no focused cell, FirstOrDefault
        /// yields a default tuple and so a null id.
        /// </summary>
        string selectedId =>
            cells.FirstOrDefault(cell => cell.Item2.hasFocus).Item1;

        public bool isReadOnly
        {
            set
            {
                foreach (var cell in cells)
                    cell.Item2.readOnly = value;
            }
        }

        public bool initialized
        {
            set
            {
                foreach (var cell in cells)
                    cell.Item2.initialized = value;
            }
        }

        public bool isMultiColumn
        {
            set
            {
                foreach (var cell in cells)
                    cell.Item2.isMultiColumn = value;
            }
        }

        #endregion

        #region listview_lifecycle_events

        public override void create()
        {
            title = new PortableLabelView(titleString);
            addSubview(title);
        }

        public override void style()
        {
            bgStyle.backgroundColor = theme.bg2;

            _styles.Clear();

            var fgStyle = new stylesheet();
            fgStyle.backgroundColor = theme.bg2;
            fgStyle.borderColor = theme.chrome;
            fgStyle.borderWidth = 1.0;
            fgStyle.foreColor = theme.fg3;
            _styles[null] = fgStyle;

            var _theme = theme;

            void styleLabel(PortableLabelView label)
            {
                label.Background = _theme.bg2;
                label.foreground = _theme.fg4;
            }

            styleLabel(title);

            foreach (var (id, cell, model) in cells)
            {
                cell.style();
            }
        }

        /// <summary>
        /// Stacks cells from just below the title row, each at its preferred height plus a 5-unit
        /// gap. The top inset counts only when hasTopInset is set and suppressTopInset is not. With
        /// both insets on, the title sits at 24 + 24 − 9 = 39 and the first row at 32 + 48 = 80
        /// below the top.
        /// </summary>
        public override void LayoutSubviews()
        {
            const double spacing = 5.0;
            var topInset = hasTopInset && !suppressTopInset ? 24.0 : 0.0;
            var extraInset = hasExtraInset ? 24.0 : 0.0;
            const double titleRowHeight = 32.0;
            var x = bounds.x;
            var firstRowY = bounds.y + titleRowHeight + topInset + extraInset;
            double width = bounds.width;
            title.frame = new rectangle(x, bounds.y + topInset - 3.0 + extraInset - 6.0, width, 32.0);
            var currY = firstRowY;
            foreach (var (_, baseCellView, _) in cells)
            {
                var cellFrame = new rectangle(x, currY, width, baseCellView.preferredHeight);
                baseCellView.frame = cellFrame;
                baseCellView.LayoutSubviews();
                // A new column starts at firstRowY only when two conditions hold: a second column
                // of the full width still ends within bounds.right, and the next cell placed below
                // this one would pass bounds.height.
                if (x + 2 * width <= bounds.right && currY + spacing + baseCellView.preferredHeight > bounds.height)
                {
                    x += width;
                    currY = firstRowY;
                }
                else
                {
                    currY += baseCellView.preferredHeight + spacing;
                }
            }
            titleHeight = ((overhead * onPreviousRowOrColumn < 0) ? ((0.0 - overhead) * onPreviousRowOrColumn) : 0.0);
        }

        /// <summary>As tall as its title row and its cells, one under the other.</summary>
        public override jalrofen.vectors.Vector preferredSize(double width, double height, IGraphics g) =>
            new jalrofen.vectors.Vector(width, 32.0 + cells.Sum(cell => cell.Item2.preferredHeight + 5.0));

        public override void unwireEvents()
        {
            foreach (var cell in cells)
                cell.Item2.unwireEvents();
        }

        #endregion



        public void updateViewModels(Action<bool> then)
        {
            HashSet<string> newIds =
                new HashSet<string>(listModel.Select(item => item.Key));

            ILookup<string, BaseCellView> oldCellsLookup =
                cells.ToLookup(cell => cell.Item1, cell => cell.Item2);

            // First pass: a cell stays only if its id is still listed and its kind still fits the
            // model, meaning support cells for ConstraintModel entries and other cells otherwise.
            // Every other cell is unwired and detached.
            cells.ForEach(cell => {
                var last = (id: cell.Item1, cell: cell.Item2, model: cell.Item3);

                if (newIds.Contains(last.id) && listModel.First(item => item.Key == last.id).Value is ConstraintModel == last.cell is SupportCellView)
                    return;

                cell.Item2.unwireEvents();
                removeSubview(last.cell);
            });

            // The lookup was taken before this reassignment, so a surviving cell is reused in
            // place with its state. A mismatched kind or an unknown id gets a fresh cell from
            // createCell.
            cells = listModel.Select(item => (
                id: item.Key,
                cell: oldCellsLookup.Contains(item.Key)
                    ? (
                        item.Value is ConstraintModel == oldCellsLookup[item.Key].FirstOrDefault() is SupportCellView
                            ? oldCellsLookup[item.Key].First()
                            : createCell()
                      )
                    : createCell(),
                item: item.Value
            )).ToList();

            cells.ForEach(cell => {
                var last = (id: cell.Item1, cell: cell.Item2, model: cell.Item3);
                // Reused cells are still subviews and already wired, so skipping them keeps their
                // handlers from being subscribed twice.
                if (subviews.Contains(last.cell)) return;

                addSubview(last.cell);
                last.cell.designViewController = _designViewController;
                last.cell.createIfNeeded();
                last.cell.wireEvents();
            });

            // Models are applied to every cell, reused or new, only after createIfNeeded has run
            // for the new ones.
            foreach (var (_, cell, model) in cells) {
                cell.applyModel(model);
                foreach (var input in cell.children.OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>())
                    input.numpadController = _designViewController.inputFocusController;
            }

            UIKit.UIApplication.SharedApplication.BeginInvokeOnMainThread(() => {
                DoMeasure();
                DoLayout();

                // The flag is true only when the new list is non-empty and shares no id with the
                // old one. Going from {a, b} to {c} gives true, to {a, c} gives false, and to an
                // empty list gives false.
                then?.Invoke(newIds.Any() && !oldCellsLookup.Any(oldCell => newIds.Contains(oldCell.Key)));
            });
        }

        public override void paint(IGraphics g)
        {

            // The background is filled first. Then a 2-unit border is stroked one unit inside the
            // frame, so the whole stroke stays within it.
            g.FillRectangle(
                new SolidBrush(theme.bg1),
                _frame
            );
            g.StrokeRectangle(
                new Pen(theme.fg1, 2.0),
                new rectangle(
                    _frame.x + 1.0,
                    _frame.y + 1.0,
                    _frame.width - 2.0,
                    _frame.height - 2.0
                )
            );
            foreach (var (id, cell, model) in cells)
            {
                cell.paint(g);
                var brush = new SolidBrush(theme.fg3);
                // Each cell gets an fg3 veil at 35% opacity. The multiplier is reset to 1.0 so the
                // next cell and later drawing are not dimmed.
                g.setColorOpacityMultiplier(0.35);
                g.FillBox(brush, cell.frame);
                g.setColorOpacityMultiplier(1.0);
            }
        }

        protected BaseListView()
        {
        }
    }
}
