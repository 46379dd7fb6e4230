using ixsavo.model.config;
using ixsavo.model.design.material;
using ixsavo.view.config;
using ixsavo.view.controller;
using ixsavo.view.design;

using cavorite;

using jalrofen;
using jalrofen.drawing;
using jalrofen.ios.view;
using jalrofen.view;
using jalrofen.view.dialogs;

using aldador;
using limitstate.design;
using ixsavo.model.design;
using ixsavo.model.design.calculations;
using ixsavo.model.design.loads;
using ixsavo.model.solver;

using UIKit;
using jalrofen.ios;

namespace ixsavo.view.material
{
	class MaterialListView
		: PortableListView< ( string designName, string splitPath, string designTrackingID, string fileName ), material_list_view_row >
	{
		public jalrofen.drawing.color headerBackgroundColor { private get; set; }

		public MaterialLibraryController controller { private get; set; }

		public material_activity_context context { private get; set; }

		public jalrofen.app.user_context userContext { private get; set; }

		public override void create()
		{
		}

		public override void wireEvents()
		{
		}

		public override void unwireEvents()
		{
		}

		public void receiveProps( (string collection, string designId) designId, string materialId )
		{
		}

		public void updateView( bool resetScroll )
		{
		}

		public void scrollToModelRow()
		{
		}

		public void setFilter( material_category_filter categoryFilter, string rawSearchString )
		{
		}


		public MaterialListView()
		{
		}
	}
}
