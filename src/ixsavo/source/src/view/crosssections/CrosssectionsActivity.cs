/*
 * Shows the cross-section library for one beam design and applies the user's pick to that design.
 * On first use, create builds a shared section search service and loads the bundled section
 * records into it. It then hands the user context and the design tuple to the view. Picking a
 * shape or a template pops this screen off the navigation stack and sends an edit for the design's
 * id and revision.
 */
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
			// The service is built only while the static instance is null, so the CSV is read once
			// and later screens reuse the loaded instance.
			if (beamer.db.SectionSearchService.instance == null)
			{
				var services = new beamer.db.DataServices();
				services.wireUp();
				beamer.db.SectionSearchService.instance = new beamer.db.SectionSearchService { dataServices = services };
				// The records come from SectionRecords.csv in the main bundle and are loaded
				// before base.create runs.
				beamer.db.SectionSearchService.instance.loadSync(new[] { Foundation.NSBundle.MainBundle.PathForResource("SectionRecords", "csv") });
			}
			base.create();
			view.userContext = userContext;
			// The design model reaches the view only when the context is exactly this three-part
			// tuple; any other context leaves view.activityModel untouched.
			if (context is ValueTuple<string, ixsavo.model.design.BeamAnalysisModel, global::frame.model.file.FrameViewModel> activityModel)
				view.activityModel = activityModel;
		}

		public override void initView()
		{
			base.initView();
			// The view's first render uses human-readable numbers and the default user units.
			view.receivePropsAndRefreshView(number_display_formatting.humanReadable, LightweightUserUnitsFacade.createDefaults());
		}

		public override void viewWillAppear()
		{
		}

		/// <summary>Wired, the list has its cells: the view is brought up to date.</summary>
		public override void wireEvents()
		{
			base.wireEvents();
			view.shapeSelected = onShapeSelected;
			view.templateSelected = onTemplateSelected;
			// The refresh runs after both handlers are attached, so a selection made after it
			// reaches this controller.
			view.updateView();
		}

		public override void unwireEvents()
		{
			// Handlers are detached before the base teardown.
			view.shapeSelected = null;
			view.templateSelected = null;
			base.unwireEvents();
		}

		/// <summary>The shape, turned as the summary shows it, becomes the design's section.</summary>
		private void onShapeSelected(ShapeInfo shape, int rotation)
		{
			close();
			// designId is read at call time from view.activityModel; when Item2 is not a
			// BeamAnalysisFile, both id and revision are null.
			ixsavo.view.client.DesignFileEditClient.setCrossSection(userContext, designId, shape, rotation);
		}

		private void onTemplateSelected(string renderHint)
		{
			close();
			ixsavo.view.client.DesignFileEditClient.setCrossSectionFromTemplate(userContext, designId, renderHint);
		}

		(string id, string revision) designId => ((view.activityModel.Item2 as ixsavo.model.design.BeamAnalysisFile)?.id, (view.activityModel.Item2 as ixsavo.model.design.BeamAnalysisFile)?.revision);

		/// <summary>Takes the library off the navigation: the design's screen shows again.</summary>
		void close() => (native as UIKit.UIViewController)?.NavigationController?.PopViewController(true);
	}
}
