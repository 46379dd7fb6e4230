using ixsavo.view.controllers;

namespace ixsavo.view.design.controller
{
	internal class BeamExternalFileController : ExternalFileController
	{
		private BeamDesignViewController _controller;

		public BeamDesignViewController controller { set { _controller = value; } }

		protected override string currentRevision { get; }

		protected override string maybeTitle { get; }
	}
}
