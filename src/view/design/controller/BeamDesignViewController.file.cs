using System.Threading.Tasks;

namespace ixsavo.view.design.controller
{
	partial class BeamDesignViewController
	{
		/// <summary>Saves the design's package as a file where the user picks (the toolbar's export to file).</summary>
		public Task exportFileToStorage(jalrofen.view.INativeView sourceView) =>
			(externalFile ??= new BeamExternalFileController { controller = this }).export(sourceView);
	}
}
