using UIKit;
using Foundation;
using CoreGraphics;


using unitsnet;

using jalrofen.general;
using jalrofen.utility;
using jalrofen.view;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.config;

using ixtaro.numerics;

using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.solvers;

using ixsavo.view.design.editor;


using Drawing = jalrofen.drawing;


namespace ixsavo.view.design
{
	class DesignViewActivity : AbstractDesignViewActivity
	{

		public override void create()
		{
			base.create();
			view.userContext = userContext;
		}

		public override void viewWillAppear()
		{
			view.setNeedsLayout();
		}
	}
}
