/*
 * Adapts the shared external-file handling to a beam design. launch sets the design controller and
 * then calls init with the file handle. The title comes from the design's name (null when no
 * design is loaded) and the package from the controller, and saving the open file completes at
 * once.
 */
using System.Threading.Tasks;
using frame.model.file;
using ixsavo.model.design;
using ixsavo.view.controllers;

namespace ixsavo.view.design.controller
{
	internal class BeamExternalFileController : ExternalFileController
	{
		private BeamDesignViewController _controller;

		public BeamDesignViewController controller { set { _controller = value; } }

		protected override string currentRevision { get; }

		protected override string maybeTitle => _controller.model.design?.name;

		/// <summary>Opens the external file the design was launched with.</summary>
		public void launch((string fileUri, string fileName, string revision) handle, BeamDesignViewController controller)
		{
			this.controller = controller;
			init(handle);
		}

		protected override DesignFilesPackage createPackage() => _controller.package();

		protected override Task onSaveOpenFile() => Task.CompletedTask;
	}
}
