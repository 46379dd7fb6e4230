/*
 * Shows a searchable list of library cross-section shapes, split into category tabs, with a
 * toolbar, a search bar and a row of sort and display-column buttons above the list. Every user
 * choice (query, sort column and direction, display column, selected shape) lives in one
 * library_search_filter value kept in lastFilterApplied. Each handler copies that value, changes
 * one field and passes it to applyFilterUpdate, which stores it, hands it to the model context and
 * runs _updateView to restyle the buttons, recount the tabs and reload the rows. create must run
 * before style, wireEvents and LayoutSubviews, because they all use the child views it builds.
 */
using System;
using System.Runtime.CompilerServices;
using beamer.model.db;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.system;
using jalrofen.view;
using ixsavo.model.crosssections;
using ixsavo.view.beam;
using ixsavo.view.components;

namespace ixsavo.view.crosssections.library
{
    /// <summary>
    /// A value type, so a copy changed in a local does not reach lastFilterApplied until it is
    /// assigned back; each handler below assigns it back itself or through applyFilterUpdate.
    /// </summary>
    struct library_search_filter
    {
        /// <summary>
        /// A null query is searched as the empty string by updateListViewRows and updateTabButtons.
        /// </summary>
        private string _query;
        private bool _increasing;
        /// <summary>
        /// Null means no sort column; setSortColumn sets it back to null when the active column is
        /// chosen again.
        /// </summary>
        private string _sortColumn;
        /// <summary>
        /// Null means the cells and the display column button fall back to
        /// ShapeInfo.optimized_column.
        /// </summary>
        private string _displayColumn;
        /// <summary>
        /// Filled from the chosen row's designationId in publishEntrySelectedEvent.
        /// </summary>
        private string _selectedShapeId;

        public string query
        {
            get { return this._query; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { this._query = value; }
        }

        public bool increasing
        {
            get { return this._increasing; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { this._increasing = value; }
        }

        public string sortColumn
        {
            get { return this._sortColumn; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { this._sortColumn = value; }
        }

        public string displayColumn
        {
            get { return this._displayColumn; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { this._displayColumn = value; }
        }

        public string selectedShapeId
        {
            get { return this._selectedShapeId; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { this._selectedShapeId = value; }
        }
    }

    partial class LibraryView : APortableView
    {
        /// <summary>
        /// Tab i is created from element i in create, and updateListViewRows and updateTabButtons
        /// look categories up by tab index, so this order and the tab order must stay the same.
        /// </summary>
        readonly string[] tabCategories = {
            shape_category.angle, shape_category.argument, shape_category.channel,
            shape_category.shs, shape_category.hss, shape_category.hssrect, shape_category.others,
        };
        /// <summary>
        /// Lowercased enum member names, for example "depth" and "flange_width"; sortColumn is
        /// compared to them with exact string equality, so the case has to match.
        /// </summary>
        readonly string heightSortKey = nameof(shape_property_key.depth).ToLowerInvariant();
        readonly string widthSortKey = nameof(shape_property_key.flange_width).ToLowerInvariant();

        private jalrofen.core.config.theme _theme = theme.dimens;
        private jalrofen.drawing.color _headerBackgroundColor = jalrofen.drawing.color.black;

        /// <summary>
        /// The list narrows to splitSize only when both this flag and renderingAsSplitView are
        /// true.
        /// </summary>
        public bool showingSummaryView;
        public bool renderingAsSplitView = true;

        /// <summary>
        /// The list view is given this instance in create, so a context passed in through
        /// modelContext should be set before create runs.
        /// </summary>
        private LibraryModelContext _modelContext= new LibraryModelContext();

        private SimpleNavigationTopToolbar _toolbar;
        private LabelButtonUIViewEx sortDirectionButton;
        private LabelButtonUIViewEx abcButton;
        private LabelButtonUIViewEx heightButton;
        private LabelButtonUIViewEx widthButton;
        private LabelButtonUIViewEx displayColumnButton;
        private LabelButtonUIViewEx displayColumnOptionsButton;
        private IndexTabContainer indexView;
        public GeometryListView listView;
        private PortableSearchBar searchBar;

        public jalrofen.core.config.theme theme
        {
            set
            {
                this._theme = value;
            }
        }

        public jalrofen.drawing.color headerBackgroundColor
        {
            set
            {
                this._headerBackgroundColor = value;
            }
        }

        public LibraryModelContext modelContext
        {
            set
            {
                this._modelContext = value;
            }
        }

        public SimpleNavigationTopToolbar toolbar
        {
            get
            {
                return this._toolbar;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._toolbar = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            toolbar = new SimpleNavigationTopToolbar { title = "Cross Sections" };
            searchBar = new PortableSearchBar();
            sortDirectionButton = new LabelButtonUIViewEx();
            abcButton = new LabelButtonUIViewEx("abc");
            heightButton = new LabelButtonUIViewEx("height");
            widthButton = new LabelButtonUIViewEx("width");
            displayColumnButton = new LabelButtonUIViewEx();
            displayColumnOptionsButton = new LabelButtonUIViewEx("▾");
            indexView = new IndexTabContainer();
            listView = new GeometryListView { modelContext = _modelContext };
            // The filter starts increasing, with no query, sort column or display column; the null
            // fields fall back as described on the struct.
            lastFilterApplied = new library_search_filter { increasing = true };
            add(toolbar, searchBar, indexView, sortDirectionButton, abcButton, heightButton, widthButton,
                displayColumnButton, displayColumnOptionsButton, listView);
            // One tab per category, added in array order, so tab index i stands for
            // tabCategories[i].
            foreach (var category in tabCategories)
                addCategoryTab((category, new CrossSectionTabIcon()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
            // A theme without a background keeps the view's current background.
            Background = _theme.background ?? Background;
            toolbar.theme = _theme;
            toolbar.style();
            searchBar.Background = _theme.bg2;
            indexView.highlighterColor = _theme.accent;
            listView.headerBackgroundColor = _headerBackgroundColor;
            foreach (var tab in indexView.tabs) tab.theme = _theme;
            // Restyles the sort controls so they match the current filter.
            updateSortingButtons();
        }

        /// <summary>Adds a tab for the category, drawn as the category's first shape (the generic icon when it has none).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addCategoryTab(System.ValueTuple<string, CrossSectionTabIcon> a)
        {
            var (category, tab) = a;
            tab.OverlayText = category;
            tab.HasDataToRender = true;
            tab.InsetPercent = 0.3;
            // Searches the category with an empty query and uses the first shape's model as the
            // drawing. A missing search service, no results or a null model all fall back to the
            // tab's IconImage.
            tab.Diagram = System.Linq.Enumerable.FirstOrDefault(beamer.db.SectionSearchService.instance?.search("", category) ?? new beamer.model.shape.ShapeInfo[0])?.model ?? tab.IconImage;
            indexView.addTabView(tab);
        }

        /// <summary>
        /// The gap between the sort-row buttons, at both ends of the row and below it.
        /// </summary>
        private double buttonPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 6;
        }

        /// <summary>Highlights the selected tab and scrolls the tabs to it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void scrollTabsAndPageToSelection()
        {
            // Applies the current selection again so that its highlight is redrawn.
            indexView.setSelectedTab(indexView.selectedTab);
            // Centres the selected tab in the strip. For example, with tab 3, a tab width of 80
            // and a strip 320 wide: 3*80 - (320-80)/2 = 120, so tab 3 (240 to 320) sits in the
            // middle of the visible 120 to 440. Math.Max keeps the first tabs from scrolling to a
            // negative offset.
            var left = indexView.selectedTab * indexView.tabWidth - (indexView.width - indexView.tabWidth) / 2;
            indexView.nativeView?.SetContentOffset(new jalrofen.vectors.Vector(Math.Max(0, left), 0), true, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            base.wireEvents();
            // Each change of the search text goes through searchThrottle and is then moved to the
            // main thread before handleSearchQueryChanged touches the views.
            searchBar.onTextChanged = query => searchThrottle.invoke(() => jalrofen.app.Platform.Current.UIFramework.runOnMainThread(() => handleSearchQueryChanged(query)));
            sortDirectionButton.onClick = handleSortDirectionButtonClick;
            abcButton.onClick = handleAbcButtonClick;
            heightButton.onClick = handleHeightButtonClick;
            widthButton.onClick = handleWidthButtonClick;
            displayColumnButton.onClick = handleDisplayColumnButtonClick;
            displayColumnOptionsButton.onClick = handleDisplayColumnOptionsButtonClick;
            picker.selected = handleColumnOptionSelected;
            toolbar.onGoBack = handleHeaderButtonClick;
            indexView.TabSelected = handleTabSelected;
            // The category argument is ignored; only the chosen row is published.
            listView.ItemSelected = (category, row) => publishEntrySelectedEvent(row);
            UserInteracted = handleUserInteraction;
            // The children are wired after this view's own handlers; unwireEvents undoes both
            // steps in the same order.
            foreach (var child in new IPortableView[] { toolbar, searchBar, sortDirectionButton, abcButton, heightButton, widthButton, displayColumnButton, displayColumnOptionsButton, listView })
                child.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleSearchQueryChanged(string userQuery)
        {
            // Keeps the sort and display settings and replaces only the query.
            library_search_filter filter = this.lastFilterApplied;
            filter.query = userQuery;
            library_search_filter library_search_filter_ = filter;
            this.applyFilterUpdate(library_search_filter_);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void publishEntrySelectedEvent(beamer.model.shape.ShapeInfo row)
        {
            // Records the selection in the filter and in the model context, but does not run
            // _updateView, so the rows and tab counts are not reloaded.
            library_search_filter filter = this.lastFilterApplied;
            filter.selectedShapeId = row.designationId;
            this.lastFilterApplied = filter;
            this._modelContext.filter = filter;
            // The interaction callback runs first, with the list as sender; through
            // handleUserInteraction it clears focus on the children before ItemSelected
            // subscribers receive the row.
            this.userInteracted?.Invoke(this.listView);
            this.ItemSelected?.Invoke(this, row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            base.unwireEvents();
            // Clears every handler that wireEvents set, so the children stop calling back into
            // this view.
            searchBar.onTextChanged = null;
            foreach (var button in new[] { sortDirectionButton, abcButton, heightButton, widthButton, displayColumnButton, displayColumnOptionsButton })
                button.onClick = null;
            picker.selected = null;
            toolbar.onGoBack = null;
            indexView.TabSelected = null;
            listView.ItemSelected = null;
            UserInteracted = null;
            foreach (var child in new IPortableView[] { toolbar, searchBar, sortDirectionButton, abcButton, heightButton, widthButton, displayColumnButton, displayColumnOptionsButton, listView })
                child.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleUserInteraction(jalrofen.view.IPortableView sender)
        {
            // The sender is ignored; every child clears its focus.
            foreach (var child in this.children)
                child.onClearPortableFocus(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleTabSelected(int i)
        {
            // The tab index argument is ignored; the methods below read indexView.selectedTab. Tab
            // counts are refreshed first, then the rows are loaded with the scroll reset, then the
            // tab strip is scrolled to the selection.
            this.updateTabButtons();
            this.updateListViewRows(true);
            this.scrollTabsAndPageToSelection();
            this.listView.ScrollToTop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindRowToCell(jalrofen.view.PortableCellView cell, beamer.model.shape.ShapeInfo row)
        {
        }

        /// <summary>
        /// An embedded view uses no insets; otherwise it uses the screen's safe area from the
        /// platform.
        /// </summary>
        protected Padding safeInsets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _embedded ? new Padding(0) : jalrofen.app.Platform.Current.UIFramework.screenSafeAreaInsets;
        }

        /// <summary>Toolbar, search bar, tabs and the sort row on top; the list below, at the left when a summary shows beside it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            var insets = safeInsets;
            // For example, with a width of 800 and a summary beside the list, the list gets
            // Math.Min(320, 400) = 320.
            var listWidth = showingSummaryView && renderingAsSplitView ? splitSize : width;
            var y = insets.top;
            // The toolbar always spans the full width; the rows below it take listWidth.
            toolbar.frame = new rectangle(0, y, width, 44);
            searchBar.frame = new rectangle(0, y += 44, listWidth, 44);
            indexView.frame = new rectangle(0, y += 44, listWidth, 64);
            y += 64;
            const double rowHeight = 36;
            // The direction and options buttons are square (36) and the other four share what is
            // left after seven gaps. For a listWidth of 375: (375 - 42 - 72) / 4 = 65.25, and 6 +
            // 36 + 6 + 4 * (65.25 + 6) + 36 + 6 = 375, so the row fills the width exactly.
            var buttonWidth = (listWidth - buttonPadding * 7 - 2 * rowHeight) / 4;
            var x = buttonPadding;
            foreach (var (button, w) in new[] { (sortDirectionButton, rowHeight), (abcButton, buttonWidth), (heightButton, buttonWidth), (widthButton, buttonWidth), (displayColumnButton, buttonWidth), (displayColumnOptionsButton, rowHeight) })
            {
                button.frame = new rectangle(x, y, w, rowHeight);
                x += w + buttonPadding;
            }
            y += rowHeight + buttonPadding;
            // The list takes the rest of the height above the bottom inset, clamped at zero on
            // very short views.
            listView.frame = new rectangle(0, y, listWidth, Math.Max(0, height - y - insets.bottom));
        }

        /// <summary>Lists the shapes of the selected tab that the query finds, in the filter's order.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateListViewRows(bool resetScroll)
        {
            // selectedTab must be a valid index into tabCategories, and the search service
            // instance must exist here; unlike addCategoryTab, this path has no null check.
            var category = tabCategories[indexView.selectedTab];
            listView.sectionTypeCategory = category;
            // The sort column may be null, and it is passed through with the direction.
            listView.setRows(category, beamer.db.SectionSearchService.instance.search(
                lastFilterApplied.query ?? "", category, lastFilterApplied.sortColumn, lastFilterApplied.increasing));
            if (resetScroll) listView.ScrollToTop();
        }

        /// <summary>Each tab shows how many of its shapes the query finds.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateTabButtons()
        {
            // Counts each category's matches for the current query only; sort settings do not
            // change the count. Tab i is matched to tabCategories[i], so both must have the same
            // length.
            for (var i = 0; i < indexView.tabs.Count; i++)
            {
                indexView.tabs[i].DisplaySummary = beamer.db.SectionSearchService.instance.search(lastFilterApplied.query ?? "", tabCategories[i]).Length.ToString();
                indexView.tabs[i].invalidate();
            }
            // Reselects the current tab after the invalidations so that its highlight stays.
            indexView.setSelectedTab(indexView.selectedTab);
        }

        /// <summary>
        /// 40% of the width, capped at 400: 800 gives 320, and 1200 gives 400.
        /// </summary>
        protected double splitSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Math.Min(width * 0.4, 400);
        }

        /// <summary>
        /// Runs after every filter change. It reloads the rows without resetting the scroll, so the
        /// list keeps its position while the user types or changes the sort.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void _updateView()
        {
            this.updateSortingButtons();
            this.updateTabButtons();
            this.updateListViewRows(false);
        }

        /// <summary>The sort buttons show which column the list is sorted by; the display column button shows the column the cells show.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void styleSortAndFilteringControls()
        {
            // A sort button shows as selected only when sortColumn equals its key; abc stands for
            // library_property_key.area.
            foreach (var (button, key) in new[] { (abcButton, library_property_key.area), (heightButton, heightSortKey), (widthButton, widthSortKey) })
                button.style(_theme, jalrofen.config.stylesheet.Default, isSelected: lastFilterApplied.sortColumn == key);
            sortDirectionButton.style();
            // With no display column chosen, the caption shows ShapeInfo.optimized_column.
            displayColumnButton.caption = lastFilterApplied.displayColumn ?? beamer.model.shape.ShapeInfo.optimized_column.ToString();
            displayColumnButton.style();
            displayColumnOptionsButton.style();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateSortingButtons()
        {
            // Up triangle for increasing, down for decreasing.
            sortDirectionButton.caption = lastFilterApplied.increasing ? "▲" : "▼";
            styleSortAndFilteringControls();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleHeaderButtonClick()
        {
            this.listView.ScrollToTop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleSortDirectionButtonClick(jalrofen.view.IPortableView obj)
        {
            this.toggleSortDirection();
            this.updateSortingButtons();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toggleSortDirection()
        {
            library_search_filter filter = this.lastFilterApplied;
            filter.increasing = (!filter.increasing);
            library_search_filter library_search_filter_ = filter;
            this.applyFilterUpdate(library_search_filter_);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleAbcButtonClick(jalrofen.view.IPortableView a)
        {
            this.setSortColumn(library_property_key.area);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleWidthButtonClick(jalrofen.view.IPortableView a)
        {
            this.setSortColumn(this.widthSortKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleHeightButtonClick(jalrofen.view.IPortableView a)
        {
            this.setSortColumn(this.heightSortKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setSortColumn(string target)
        {
            library_search_filter filter = this.lastFilterApplied;
            // Choosing the active column again clears the sort. For example, with sortColumn
            // "depth", the height button sets it to null and a second tap sets "depth" again.
            filter.sortColumn = (filter.sortColumn == target ? null : target);
            library_search_filter library_search_filter_ = filter;
            this.applyFilterUpdate(library_search_filter_);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleDisplayColumnOptionsButtonClick(jalrofen.view.IPortableView a)
        {
            // Builds the anchor and the option list from the current rows just before the sheet is
            // shown.
            this.updatePickerButtonPosition();
            this.picker.showInView(base.View);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleColumnOptionSelected(string key)
        {
            library_search_filter filter = this.lastFilterApplied;
            // Changes only the shown column; the sort column stays as it was.
            filter.displayColumn = key;
            library_search_filter library_search_filter_ = filter;
            this.applyFilterUpdate(library_search_filter_);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void applyFilterUpdate(library_search_filter newFilter)
        {
            // The only place the stored filter is replaced. It is stored before _updateView
            // because the refresh reads lastFilterApplied.
            this.lastFilterApplied = newFilter;
            this._modelContext.filter = newFilter;
            this._updateView();
        }

        /// <summary>Sorts the list by the column the cells show.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleDisplayColumnButtonClick(jalrofen.view.IPortableView a)
        {
            // Goes through setSortColumn, so a second tap while already sorted by this column
            // clears the sort.
            this.setSortColumn(this.lastFilterApplied.displayColumn ?? beamer.model.shape.ShapeInfo.optimized_column.ToString());
        }

        /// <summary>The options sheet comes from the options button and offers the numeric columns of the listed shapes.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updatePickerButtonPosition()
        {
            this.picker.anchor = this.displayColumnOptionsButton.native();
            // The first listed row is the sample; with no rows the sheet gets no options.
            var shape = System.Linq.Enumerable.FirstOrDefault(this.listView.Rows);
            // Keeps only the keys whose value in the row's sourceData is non-null, and uses each
            // key as both the option's value and its label.
            this.picker.options = shape == null ? new (string, string)[0] : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(shape.DirectPropertyValuePairs, pair => shape.sourceData.value(pair.key) != null), pair => (pair.key, pair.key)));
        }

        /// <summary>
        /// One sheet for the view's lifetime; its selected callback is set in wireEvents and
        /// cleared in unwireEvents.
        /// </summary>
        private readonly ColumnOptionsPicker picker = new ColumnOptionsPicker();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleIndexViewClick(jalrofen.view.IPortableView a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearSubscribers()
        {
            // Drops both outgoing callbacks, so later selections reach no subscriber.
            this.ItemSelected = null;
            this.userInteracted = null;
        }

        /// <summary>
        /// Receives this view and the chosen row from publishEntrySelectedEvent.
        /// </summary>
        protected System.Action<LibraryView, beamer.model.shape.ShapeInfo> ItemSelected;

        /// <summary>
        /// Written only through UserInteracted, which wireEvents sets to handleUserInteraction and
        /// unwireEvents clears.
        /// </summary>
        private System.Action<jalrofen.view.IPortableView> userInteracted;
        private System.Action<jalrofen.view.IPortableView> UserInteracted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.userInteracted = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleModelContextChanged()
        {
            // Refreshes the counts and rows without resetting the list's scroll, then brings the
            // selected tab into view; the sort buttons are not restyled here.
            this.updateTabButtons();
            this.updateListViewRows(false);
            this.scrollTabsAndPageToSelection();
        }

        /// <summary>
        /// Created with 250; every search-text change passes through it before reaching
        /// handleSearchQueryChanged.
        /// </summary>
        private readonly QueuingCallbackThrottle searchThrottle = new QueuingCallbackThrottle(250);

        /// <summary>
        /// Holds default values until create sets increasing to true.
        /// </summary>
        private library_search_filter lastFilterApplied;

        /// <summary>
        /// Read by safeInsets: when true, the layout ignores the screen's safe area.
        /// </summary>
        private bool _embedded;
        public bool embedded { set { this._embedded = value; } }

        private bool _isFrameBeam;
        public bool isFrameBeam { set { this._isFrameBeam = value; } }

        private bool _isPalette;
        public bool isPalette { set { this._isPalette = value; } }
    }
}
