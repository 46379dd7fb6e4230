/*
 * Builds the material library screen: a toolbar, a search bar, three category buttons, a list of
 * materials and a hidden summary panel. The category and the search text are kept in fields, and
 * every change calls listView.setFilter with both. Typing goes through a throttle and is
 * marshalled to the main thread, while a category change is forced through at once. Choosing a row
 * fills the summary and shows it, and the summary's Select raises onMaterialSelected. The public
 * setters must run before create, because create copies controller, userContext and embedded into
 * the children; initializeView must run after create, since it styles and filters the children.
 */
using System;

using jalrofen.boot;
using jalrofen.collection;
using jalrofen.core.config;
using jalrofen.database;
using jalrofen.drawing;
using jalrofen.encoding.json;
using jalrofen.core.log;
using jalrofen.view;
using ixtaro.text;
using ixsavo.model.design;
using ixsavo.model.material;
using ixsavo.view.crosssections;
using ixsavo.view.design;
using ixsavo.view.homepage;
using ixsavo.view.material.summary;
using ixsavo.view.components;
using ixsavo.view;
using beamer.model.material;
using jalrofen.config;
using jalrofen.core.unity_themes;
using jalrofen.system;
using ixtaro.numerics;
using ixsavo.model;
using ixsavo.view.control;
using ixsavo.view.material.map;

namespace ixsavo.view.material
{
	/*	MaterialLibraryView
-------------------------------------------------------------------------------*/

	internal class MaterialLibraryView : PortableGroupView
	{
		public SimpleNavigationTopToolbar toolbar;

		private PortableSearchBar searchBar;

		/// <summary>
		/// These setters only fill the backing fields; the rest of the class reads the underscored
		/// fields.
		/// </summary>
		private LabelButtonUIViewEx steelButton { set { _steelButton = value; } }
		private LabelButtonUIViewEx woodButton { set { _woodButton = value; } }
		private LabelButtonUIViewEx otherButton { set { _otherButton = value; } }

		private LabelButtonUIViewEx _steelButton;
		private LabelButtonUIViewEx _woodButton;
		private LabelButtonUIViewEx _otherButton;

		private MaterialListView listView;
		/// <summary>
		/// Declared nullable, but after create this field is used without null checks.
		/// </summary>
		private MaterialSummaryView? summaryView;

		private jalrofen.app.user_context _userContext;
		private MaterialLibraryController? _controller;
		private bool _embedded;
		private bool _isFrameBeam;
		private material_activity_context _context;

		public material_activity_context context { set { _context = value; } }
		public jalrofen.app.user_context userContext { set { _userContext = value; } }
		public MaterialLibraryController? controller { set { _controller = value; } }
		public bool embedded { set { _embedded = value; } }
		public bool isFrameBeam { set { _isFrameBeam = value; } }

		private theme theme { set { _theme = value; } }
		/// <summary>
		/// The padding scales with screen density; for example, a density of 2 gives 12.
		/// </summary>
		private double buttonPadding => 6 * this.density;

		/// <summary>
		/// An embedded library ignores the screen's safe area; a full-screen one keeps its top
		/// content below the top inset and its list above the bottom inset.
		/// </summary>
		private jalrofen.view.Padding safeInsets => _embedded ? new jalrofen.view.Padding(0) : jalrofen.app.Platform.Current.UIFramework.screenSafeAreaInsets;

		/*	++ APortableView
		-----------------------------------------------------------------------*/

		public override void create()
		{
			toolbar = new SimpleNavigationTopToolbar { title = "Materials", enableBackButton = true };
			searchBar = new PortableSearchBar();
			steelButton = new LabelButtonUIViewEx("Steel");
			woodButton = new LabelButtonUIViewEx("Wood");
			otherButton = new LabelButtonUIViewEx("Other");
			// The children get the controller and context at creation time, so setting them
			// afterwards does not reach the list or the summary.
			listView = new MaterialListView { controller = _controller, userContext = _userContext };
			summaryView = new MaterialSummaryView { controller = _controller, embedded = _embedded, hidden = true };
			add(toolbar, searchBar, _steelButton, _woodButton, _otherButton, listView, summaryView);
		}

		public override void style()
		{
			// The base theme is cached in _theme because the private property here can only be
			// set.
			theme = base.theme;
			// A theme without a background keeps the current one.
			Background = _theme.background ?? Background;
			toolbar.theme = _theme;
			toolbar.style();
			searchBar.Background = _theme.bg2;
			// A button is drawn selected only when its filter equals categoryFilter, so style must
			// run again after each category change.
			foreach (var (button, filter) in new[] { (_steelButton, material_category_filter.steel), (_woodButton, material_category_filter.wood), (_otherButton, material_category_filter.other) })
				button.style(_theme, jalrofen.config.stylesheet.Default, isSelected: filter == categoryFilter);
			summaryView.style();
		}

		/*	++ APortableView
		-----------------------------------------------------------------------*/

		public override void wireEvents()
		{
			base.wireEvents();
			searchBar.onTextChanged = onSearchTermChanged;
			_steelButton.onClick = _ => onCategoryClick(material_category_filter.steel);
			_woodButton.onClick = _ => onCategoryClick(material_category_filter.wood);
			_otherButton.onClick = _ => onCategoryClick(material_category_filter.other);
			// The chosen row is passed to the summary before the summary is shown, so the summary
			// never appears with stale content.
			listView.ItemSelected = (category, row) => { summaryView.receiveProps(row); showSummaryView(); };
			summaryView.onCloseClick = hideSummaryView;
			// Select is forwarded to the public callback, and nothing happens when no callback is
			// set.
			summaryView.onSelectClick = row => onMaterialSelected?.Invoke(row);
			// Children are wired after this view sets their handlers.
			foreach (var child in new IPortableView[] { toolbar, searchBar, _steelButton, _woodButton, _otherButton, listView, summaryView })
				child.wireEvents();
		}

		/*  ++ APortableView
		-----------------------------------------------------------------------*/

		public override void unwireEvents()
		{
			base.unwireEvents();
			searchBar.onTextChanged = null;
			// Clearing all handlers lets the closures that capture this view be released while it
			// is off screen.
			_steelButton.onClick = _woodButton.onClick = _otherButton.onClick = null;
			listView.ItemSelected = null;
			summaryView.onCloseClick = null;
			summaryView.onSelectClick = null;
			foreach (var child in new IPortableView[] { toolbar, searchBar, _steelButton, _woodButton, _otherButton, listView, summaryView })
				child.unwireEvents();
		}

		/// <summary>Toolbar, search bar and the category buttons on top, the list below; the summary beside the list, or over it when narrow.</summary>
		public override void LayoutSubviews()
		{
			// Worked example: density 2, width 800, with the summary showing. The list gets 320
			// and padding is 12, so each button is (320 − 48) / 3 ≈ 90.7 wide. With top inset t,
			// the search bar sits at t+44, the buttons at t+100 and the list at t+148.
			var y = safeInsets.top;
			toolbar.frame = new rectangle(0, y, width, 44);
			// Views at least 700 wide split into a 40% list and a 60% summary; narrower views keep
			// the list full width and the summary covers everything.
			var listWidth = showingSummaryView && width >= 700 ? width * 0.4 : width;
			searchBar.frame = new rectangle(0, y += 44, listWidth, 44);
			y += 44 + buttonPadding;
			var buttonWidth = (listWidth - 4 * buttonPadding) / 3;
			_steelButton.frame = new rectangle(buttonPadding, y, buttonWidth, 36);
			_woodButton.frame = new rectangle(2 * buttonPadding + buttonWidth, y, buttonWidth, 36);
			_otherButton.frame = new rectangle(3 * buttonPadding + 2 * buttonWidth, y, buttonWidth, 36);
			y += 36 + buttonPadding;
			// Clamped so a very short view gives the list a height of zero rather than a negative
			// height.
			listView.frame = new rectangle(0, y, listWidth, System.Math.Max(0, height - y - safeInsets.bottom));
			layoutSummaryView();
		}

		/*	--
		-----------------------------------------------------------------------*/

		private void layoutSummaryView()
		{
			// A hidden summary keeps its last frame untouched.
			if (!showingSummaryView) return;
			// In the wide case the summary spans the full height, so it also lies over the right
			// part of the toolbar.
			summaryView.frame = width >= 700 ? new rectangle(width * 0.4, 0, width * 0.6, height) : bounds;
			// The summary was added after the list, and it is also raised here so it stays above
			// the list.
			summaryView.BringToFront();
		}

		/*  ++
		-----------------------------------------------------------------------*/

		private string stringFilter;
		/// <summary>
		/// This keeps the enum's default value until initializeView or a button click sets it.
		/// </summary>
		private material_category_filter categoryFilter;

		/// <summary>
		/// One throttle is shared by all typed searches.
		/// </summary>
		private readonly QueuingCallbackThrottle searchQueue = new QueuingCallbackThrottle(250);

		private void onSearchTermChanged(string filter)
		{
			// The text is stored so that a later category click filters with it too.
			stringFilter = filter;
			_runSearch();
		}

		private void onCategoryClick(material_category_filter filter)
		{
			setCategory(filter);
		}

		private void setCategory(material_category_filter filter)
		{
			// Order matters: the field is set first so that style highlights the right button, and
			// the search then reads the new value.
			categoryFilter = filter;
			style();
			_runSearch(forceImmediate: true);
		}

		private void _runSearch(bool forceImmediate = false)
		{
			// The closure reads both fields when it runs, not when it is built, so a delayed
			// search uses the latest category and text.
			Action search = () => listView.setFilter(categoryFilter, stringFilter);
			// A forced search is handed to force as is, while typed searches are wrapped in
			// runOnMainThread before being queued.
			if (forceImmediate) searchQueue.force(search);
			else searchQueue.invoke(() => jalrofen.app.Platform.Current.UIFramework.runOnMainThread(search));
		}

		/*	initializeView
		-----------------------------------------------------------------------*/

		/// <summary>Lists the steel materials to start with.</summary>
		public void initializeView()
		{
			setCategory(material_category_filter.steel);
		}

		/*  showSummaryView
		-----------------------------------------------------------------------*/

		private bool showingSummaryView;

		private void showSummaryView()
		{
			// The flag drives the list width in LayoutSubviews, so it is set before relayout.
			showingSummaryView = true;
			summaryView.hidden = false;
			relayout();
		}

		private void hideSummaryView()
		{
			// Hiding the summary gives the list the full width again on the next layout.
			showingSummaryView = false;
			summaryView.hidden = true;
			relayout();
		}

		/*	receiveProps
		-----------------------------------------------------------------------*/

		public void receiveProps((string, string) designId, string materialId)
		{
			// Only the list uses the design and material ids.
			listView.receiveProps(designId, materialId);
		}

		/*	--
		-----------------------------------------------------------------------*/

		public Action<material_list_view_row>? onMaterialSelected;

		private theme _theme;
	}

	/*	material_list_view_row
	-------------------------------------------------------------------------------*/

	internal struct material_list_view_row
	{
		/// <summary>
		/// A value type: assigning or passing a row copies all its fields.
		/// </summary>
		private material_db_record _record;
		public material_db_record record { get => _record; set => _record = value; }

		private string _label;
		public string label { get => _label; set => _label = value; }

		private string _categoryKey;
		public string categoryKey { get => _categoryKey; set => _categoryKey = value; }

		private string _categoryLabel;
		public string categoryLabel { get => _categoryLabel; set => _categoryLabel = value; }

		private string _speciesLabel;
		public string speciesLabel { get => _speciesLabel; set => _speciesLabel = value; }

		private string _gradeLabel;
		public string gradeLabel { get => _gradeLabel; set => _gradeLabel = value; }

		private bool? _isADefault;
		public bool? isADefault { get => _isADefault; set => _isADefault = value; }
	}

	/*	MaterialSectionHeader
	-------------------------------------------------------------------------------*/

	internal class MaterialSectionHeader : PortableStrongReferenceView
	{
		private theme theme { get; }

		private PortableLabelView topLabel;
		private PortableLabelView bottomLabel;

		private string _country;
		public string country { set { } }

		private string _category;
		public string category { set { } }

		private string _species;
		public string species { set { } }

		private string _gradingType;
		public string gradingType { set { } }

		/*  ++ PortableView
		-----------------------------------------------------------------------*/

		public override void create()
		{
		}

		/*	++ PortableStrongReferenceView
		-----------------------------------------------------------------------*/

		public override void style()
		{
		}

		public override void LayoutSubviews()
		{
		}

		/*	++ PortableView
		-----------------------------------------------------------------------*/

		public override void paint(IGraphics g)
		{
		}
	}
}
