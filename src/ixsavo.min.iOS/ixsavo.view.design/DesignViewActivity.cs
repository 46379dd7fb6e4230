/*
 * Design screen controller. It builds a beam design controller and toolbar, attaches both to the
 * view, and then resumes the design it was opened with or starts a blank one.
 */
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
using ixsavo.view.design.controller;


using Drawing = jalrofen.drawing;


namespace ixsavo.view.design
{
	class DesignViewActivity : AbstractDesignViewActivity
	{

		public override void create()
		{
			base.create();
			// base.create runs first so the view exists before the user context is set on it.
			view.userContext = userContext;
			// the screen's controller and toolbar, then the design it was opened on (a new one when none)
			var controller = new BeamDesignViewController { userContext = userContext };
			view.controller = controller;
			// The toolbar shares the view's controller, and its back action returns through the
			// native iOS controller.
			view.topToolbar = new DesignViewTopToolbar { controller = controller, user = userContext, enableBackButton = true, onGoBack = () => ((NativeIosController)native).goBack() };
			// Runs after the controller and toolbar are set, so the view is built with them in
			// place.
			view.createIfNeeded();
			// Only a BeamAnalysisModel context resumes inside its collection; any other context,
			// including null, gets a blank model.
			if (context is BeamAnalysisModel design)
				controller.resume(design.collection, design);
			else
				controller.setBlankModel();
		}

		/// <summary>
		/// Asks for a fresh layout each time the screen is about to appear.
		/// </summary>
		public override void viewWillAppear()
		{
			view.setNeedsLayout();
		}
	}
}
