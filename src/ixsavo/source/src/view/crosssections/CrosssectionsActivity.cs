using System;

using beamer.model.shape;

using jalrofen.app;
using jalrofen.boot;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.log;
using jalrofen.functional;
using jalrofen.view;
using ixsavo.view.control;
using ixsavo.view.controls;
using ixsavo.view.design;
using ixsavo.view.design.map;
using ixsavo.view.material;
using beamer.views;
using ixsavo.view.video;
using Action = System.Action;

namespace ixsavo.view.crosssections
{
	/*	CrossSectionsActivity
	-------------------------------------------------------------------------------*/

	internal class CrossSectionsActivity : PortableController<CrossSectionsView>
	{
		public override void create()
		{
		}

		public override void initView()
		{
		}

		public override void viewWillAppear()
		{
		}

		public override void wireEvents()
		{
		}

		public override void unwireEvents()
		{
		}

		private void onShapeSelected(ShapeInfo shape, int rotation)
		{
		}

		private void onTemplateSelected(string renderHint)
		{
		}
	}
}
