using jalrofen.view;

namespace ixsavo.view.material
{
	/// <summary>The material library screen: its view lists the materials, filters and searches them, and shows the selected one.</summary>
	class MaterialLibraryController : PortableController<MaterialLibraryView>
	{
	}
}
