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

		private LabelButtonUIViewEx steelButton { set { } }
		private LabelButtonUIViewEx woodButton { set { } }
		private LabelButtonUIViewEx otherButton { set { } }

		private LabelButtonUIViewEx _steelButton;
		private LabelButtonUIViewEx _woodButton;
		private LabelButtonUIViewEx _otherButton;

		private MaterialSummaryView? summaryView;

		private jalrofen.app.user_context _userContext;
		private MaterialLibraryController? _controller;
		private bool _embedded;
		private bool _isFrameBeam;

		public material_activity_context context { set { } }
		public jalrofen.app.user_context userContext { set { } }
		public MaterialLibraryController? controller { set { } }
		public bool embedded { set { } }
		public bool isFrameBeam { set { } }

		private theme theme { set { } }
		private double buttonPadding => 6 * this.density;

		private jalrofen.view.Padding safeInsets { get; }

		/*	++ APortableView
		-----------------------------------------------------------------------*/

		public override void create()
		{
		}

		public override void style()
		{
		}

		/*	++ APortableView
		-----------------------------------------------------------------------*/

		public override void wireEvents()
		{
		}

		/*  ++ APortableView
		-----------------------------------------------------------------------*/

		public override void unwireEvents()
		{
		}

		public override void LayoutSubviews()
		{
		}

		/*	--
		-----------------------------------------------------------------------*/

		private void layoutSummaryView()
		{
		}

		/*  ++
		-----------------------------------------------------------------------*/

		private string stringFilter;
		private material_category_filter categoryFilter;

		private readonly QueuingCallbackThrottle searchQueue;

		private void onSearchTermChanged(string filter)
		{
		}

		private void onCategoryClick(material_category_filter filter)
		{
		}

		private void setCategory(material_category_filter filter)
		{
		}

		private void _runSearch(bool forceImmediate = false)
		{
		}

		/*	initializeView
		-----------------------------------------------------------------------*/

		public void initializeView()
		{
		}

		/*  showSummaryView
		-----------------------------------------------------------------------*/

		private bool showingSummaryView;

		private void showSummaryView()
		{
		}

		private void hideSummaryView()
		{
		}

		/*	receiveProps
		-----------------------------------------------------------------------*/

		public void receiveProps((string, string) designId, string materialId)
		{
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
		private material_db_record _record;
		public material_db_record record { set { } }

		private string _label;
		public string label { set { } }

		private string _categoryKey;
		public string categoryKey { set { } }

		private string _categoryLabel;
		public string categoryLabel { set { } }

		private string _speciesLabel;
		public string speciesLabel { set { } }

		private string _gradeLabel;
		public string gradeLabel { set { } }

		private bool? _isADefault;
		public bool? isADefault { set { } }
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
