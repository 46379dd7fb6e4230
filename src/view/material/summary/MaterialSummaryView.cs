using System;

using beamer.model.material;
using jalrofen.boot;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixtaro.numerics;
using ixsavo.model.material;
using ixsavo.view.design;
using ixsavo.view;
using ixsavo.view.crosssections.summary;

using jalrofen.app;
using jalrofen.collection;
using ixsavo.config;
using ixsavo.development;
using ixsavo.view.components;
using ixsavo.view.crosssections;

namespace ixsavo.view.material.summary
{
	/*  MaterialSummaryView
	-----------------------------------------------------------------------------*/

	internal class MaterialSummaryView : APortableView
	{
		private SimpleNavigationTopToolbar toolbar;
		private MaterialContentView scrollView;
		private MenuButton selectButton;

		public MaterialLibraryController? controller { set { } }

		public Action? onCloseClick { set { } }
		public Action<material_list_view_row>? onSelectClick { set { } }

		public bool embedded { set { } }

		private theme selectButtonTheme => theme.light;

		public override void create()
		{
		}

		public override void style()
		{
		}

		public override void wireEvents()
		{
		}

		public override void unwireEvents()
		{
		}

		public override void LayoutSubviews()
		{
		}

		/*	receiveProps
		-----------------------------------------------------------------------*/

		private MaterialLibraryController? _controller;

		private Action? _onCloseClick;
		private Action<material_list_view_row>? _onSelectClick;

		private bool _embedded;

		private material_list_view_row? model;

		public void receiveProps(material_list_view_row row)
		{
		}

		private void reapplyProps(material_list_view_row row)
		{
		}

		/*	reapplyProps
		-----------------------------------------------------------------------*/

		public void reapplyProps()
		{
		}
	}
}
