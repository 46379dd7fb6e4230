/*
 * Table source that turns row taps and programmatic selections into calls on a ListViewSource.
 * RowSelected defers its work through UiApplication.run. DraggingStarted cancels with the same
 * constant and clears an auto-reset selection. selectRow selects and scrolls to a row and updates
 * its checkmark. Shortly after, it tells the newly selected portable cell it was selected and the
 * previous one that it was soft-deselected. Checkmarks follow UIKit's selected state whenever the
 * selection mode is not NONE.
 */
using System;
using UIKit;
using Foundation;
using CoreGraphics;

namespace jalrofen.view {
    class NativeIosListViewTableSource<CATEGORY, T> : UITableViewSource {
        private ListViewSource<CATEGORY, T> _source;
        public UITableViewCellStyle cellStyle = UITableViewCellStyle.Default;
        /// <summary>
        /// Row chosen by selectRow; clearSelection deselects it in AUTO_RESET mode.
        /// </summary>
        NSIndexPath lastIndexPath;
        /// <summary>
        /// Last cell view told of a selection, held weakly, so it can be soft-deselected when
        /// another row is selected.
        /// </summary>
        [Weak] PortableCellView lastRowSelection = null;

        public ListViewSource<CATEGORY, T> source { set => _source = value; }

        
        public override void RowSelected(UITableView tableView, NSIndexPath indexPath) {
            // DraggingStarted passes the same constant to cancelRun.
            UiApplication.run(
                PlatformConstants.LIST_VIEW_DELAY,
                () => {
                    var portableCell = _source[indexPath];

                    // Reports the item by its category and index within that category, then
                    // refreshes the checkmark.
                    Action step1_rosSelection = () => {
                        var cell = (UITableViewCell)portableCell.view.native;
                        var row = _source.getRowWithinCategory(indexPath);
                        _source.onItemSelected(row.category, _source.object_(row.category, row.index));
                        updateSelectionState(cell, indexPath);
                    };

                    // If the row's category has a context handler, selection runs only when the
                    // handler invokes its third callback; otherwise it runs at once.
                    Action step2_contextAction = () => {
                        var contextHandler = _source.contextHandlerByCategory(_source.getRowWithinCategory(indexPath).category);
                        if (contextHandler != null)
                            contextHandler(
                                (nextState, completion) => { },
                                (swipeView) => {
                                    // The swipe view is sized from the cell's own measurement.
                                    return portableCell.view.measure();
                                },
                                () => step1_rosSelection()
                            );
                        else
                            step1_rosSelection();
                    };

                    // The cell's click handling invokes the handled callback, which is what starts
                    // step2.
                    portableCell.view.onClick(new PPoint(0, 0), handled: step2_contextAction);
                }
            );

            
        }

        void updateSelectionState(UITableViewCell cell, NSIndexPath indexPath) {
            // A checkmark is shown only when selection is enabled and UIKit reports the cell as
            // selected.
            if (_source.selectionMode != ListViewSelectionMode.NONE && cell.Selected)
                cell.Accessory = UITableViewCellAccessory.Checkmark;
            else
                cell.Accessory = UITableViewCellAccessory.None;
        }

        public override void DraggingStarted(UIScrollView scrollView) {
            UiApplication.cancelRun(PlatformConstants.LIST_VIEW_DELAY);
            clearSelection((UITableView)scrollView);
        }

        public void clearSelection(UITableView tableView) {
            // Only AUTO_RESET clears the row. CellAt is null for rows that are not visible, and
            // then the accessory update is skipped.
            if (_source.selectionMode == ListViewSelectionMode.AUTO_RESET) {
                if (lastIndexPath != null) {
                    tableView.DeselectRow(lastIndexPath, false);
                    var cell = tableView.CellAt(lastIndexPath);
                    if (cell != null)
                        updateSelectionState(cell, lastIndexPath);
                    lastIndexPath = null;
                }
            }
        }

        public void selectRow(UITableView tableView, int indexWithinCategory, int categoryIndex) {
            // Row is the index within the category and section is the category index, so
            // selectRow(tv, 2, 1) targets the third row of the second section.
            var indexPath = NSIndexPath.FromRowSection(indexWithinCategory, categoryIndex);
            tableView.SelectRow(indexPath, true, UITableViewScrollPosition.Middle);
            lastIndexPath = indexPath;
            var cell = tableView.CellAt(indexPath);
            if (cell != null)
                updateSelectionState(cell, indexPath);
            PortableCellView view = null;
            cell?.LayoutIfNeeded();
            // Deferred by 10 through UiApplication.run. Before the new view is recorded, the
            // previously selected view is told it was soft-deselected.
            UiApplication.run(10, () => {
                view = _source[indexPath].view;
                if (lastRowSelection != null)
                    lastRowSelection.onSoftDeselected();
                lastRowSelection = view;
                // Non-anchor views always get onSelected with their pixel frame shifted up by the
                // controller view's Y offset. Anchor views get it only when their screen's parent
                // is a ContainerScreen.
                if (view.isAnchor == false) {
                    var screenFrame = view.frameInPixel;
                    screenFrame.position.y -= view.screen.controller.toNative.View.Frame.Y;
                    view.onSelected(screenFrame);
                } else {
                    if (view.screen.parentScreen is ContainerScreen) {
                        var screenFrame = view.frameInPixel;
                        screenFrame.position.y -= view.screen.controller.toNative.View.Frame.Y;
                        view.onSelected(screenFrame);
                    }
                }
            });
        }

        public override void RowDeselected(UITableView tableView, NSIndexPath indexPath) {
            // Animations are switched off around the accessory change so the checkmark disappears
            // without animating, then switched back on.
            UIView.AnimationsEnabled = false;
            var cell = tableView.CellAt(indexPath);
            if (cell != null)
                updateSelectionState(cell, indexPath);
            UIView.AnimationsEnabled = true;
        }

        /// <summary>
        /// After this, methods that read _source need a new source set through the source property.
        /// </summary>
        public void destroy() {
            _source = null;
        }
    }

}
