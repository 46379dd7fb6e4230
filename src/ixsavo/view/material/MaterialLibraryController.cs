using jalrofen.view;

namespace ixsavo.view.material
{
	/// <summary>The material library screen: its view lists the materials, filters and searches them, and shows the selected one.</summary>
	class MaterialLibraryController : PortableController<MaterialLibraryView>
	{
		public override void create()
		{
			// The database is loaded synchronously, once, before the view is made, because the
			// list reads its records.
			if (beamer.material.MaterialInfoDatabase.data == null) beamer.material.MaterialService.loadSync();
			base.create();
			view.controller = this;
			view.userContext = userContext;
			// A context of another type leaves the view's context at its default.
			if (context is material_activity_context activityContext) view.context = activityContext;
		}

		public override void initView()
		{
			base.initView();
			view.initializeView();
		}

		/// <summary>The material picked is written to the design (through its history), shown again on its screen; back returns there too.</summary>
		public override void wireEvents()
		{
			base.wireEvents();
			// The library closes first. Only a material_activity_context carries the design the
			// material is written to; without one, picking only closes.
			view.onMaterialSelected = row => { close(); if (context is material_activity_context c) ixsavo.view.client.DesignFileEditClient.setMaterial(userContext, (c.designId.designId, null), row.record); };
			view.toolbar.onGoBack = close;
		}

		public override void unwireEvents()
		{
			view.onMaterialSelected = null;
			view.toolbar.onGoBack = null;
			base.unwireEvents();
		}

		/// <summary>Takes the library off the navigation: the screen under it shows again.</summary>
		void close() => (native as UIKit.UIViewController)?.NavigationController?.PopViewController(true);
	}
}
