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
    struct library_search_filter
    {
        private string _query;
        private bool _increasing;
        private string _sortColumn;
        private string _displayColumn;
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
        readonly string[] tabCategories = {
            shape_category.angle, shape_category.argument, shape_category.channel,
            shape_category.shs, shape_category.hss, shape_category.hssrect, shape_category.others,
        };
        readonly string heightSortKey = nameof(shape_property_key.depth).ToLowerInvariant();
        readonly string widthSortKey = nameof(shape_property_key.flange_width).ToLowerInvariant();

        private jalrofen.core.config.theme _theme = theme.dimens;
        private jalrofen.drawing.color _headerBackgroundColor = jalrofen.drawing.color.black;

        public bool showingSummaryView;
        public bool renderingAsSplitView = true;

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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addCategoryTab(System.ValueTuple<string, CrossSectionTabIcon> a)
        {
         
        }

        private double buttonPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void scrollTabsAndPageToSelection()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleSearchQueryChanged(string userQuery)
        {
            library_search_filter filter = this.lastFilterApplied;
            filter.query = userQuery;
            library_search_filter library_search_filter_ = filter;
            this.applyFilterUpdate(library_search_filter_);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void publishEntrySelectedEvent(beamer.model.shape.ShapeInfo row)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
       
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleUserInteraction(jalrofen.view.IPortableView sender)
        {
        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleTabSelected(int i)
        {
            this.updateTabButtons();
            this.updateListViewRows(true);
            this.scrollTabsAndPageToSelection();
            this.listView.ScrollToTop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindRowToCell(jalrofen.view.PortableCellView cell, beamer.model.shape.ShapeInfo row)
        {
        }

        protected Padding safeInsets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateListViewRows(bool resetScroll)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateTabButtons()
        {
        }

        protected double splitSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void _updateView()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void styleSortAndFilteringControls()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleHeaderButtonClick()
        {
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
            filter.sortColumn = (filter.sortColumn == target ? null : target);
            library_search_filter library_search_filter_ = filter;
            this.applyFilterUpdate(library_search_filter_);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleDisplayColumnOptionsButtonClick(jalrofen.view.IPortableView a)
        {
            this.updatePickerButtonPosition();
            this.picker.showInView(base.View);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleColumnOptionSelected(string key)
        {
            library_search_filter filter = this.lastFilterApplied;
            filter.displayColumn = key;
            library_search_filter library_search_filter_ = filter;
            this.applyFilterUpdate(library_search_filter_);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void applyFilterUpdate(library_search_filter newFilter)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleDisplayColumnButtonClick(jalrofen.view.IPortableView a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handleIndexViewClick(jalrofen.view.IPortableView a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearSubscribers()
        {
            this.ItemSelected = null;
            this.userInteracted = null;
        }

        protected System.Action<LibraryView, beamer.model.shape.ShapeInfo> ItemSelected;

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
            this.updateTabButtons();
            this.updateListViewRows(false);
            this.scrollTabsAndPageToSelection();
        }

        private readonly QueuingCallbackThrottle searchThrottle;

        private library_search_filter lastFilterApplied;

        private bool _embedded;
        public bool embedded { set { this._embedded = value; } }

        private bool _isFrameBeam;
        public bool isFrameBeam { set { this._isFrameBeam = value; } }

        private bool _isPalette;
        public bool isPalette { set { this._isPalette = value; } }
    }
}
