using jalrofen.view;

namespace ixsavo.view.material
{
	/// <summary>The material library screen: its view lists the materials, filters and searches them, and shows the selected one.</summary>
	class MaterialLibraryController : PortableController<MaterialLibraryView>
	{
		public override void create()
		{
			if (beamer.material.MaterialInfoDatabase.data == null) beamer.material.MaterialService.loadSync();
			base.create();
			view.controller = this;
			view.userContext = userContext;
			if (context is material_activity_context activityContext) view.context = activityContext;
		}

		public override void initView()
		{
			base.initView();
			view.initializeView();
		}
	}
}
