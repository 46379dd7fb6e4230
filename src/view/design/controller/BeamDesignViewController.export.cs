using System;
using System.Threading.Tasks;
using frame.model.file;
using ixsavo.api;
using ixsavo.model.design;
using jalrofen.view;

namespace ixsavo.view.design.controller
{
	/// <summary>The design leaving the device through the design portal: as a link that opens it, or as a PDF of it.</summary>
	partial class BeamDesignViewController
	{
		/// <summary>The design with its cross-section, as a package file holds it.</summary>
		public DesignFilesPackage package() => new DesignFilesPackage {
			version = DesignFilesPackage.currentVersion,
			beam_design = model.design as BeamAnalysisFile,
			cross_section = model.maybeCrossSectionModel
		};

		string designTitle => (model.design as BeamAnalysisFile)?.title ?? "Beam";

		/// <summary>Uploads the design's package to the portal (serverCode: its repo endpoint) and shares the link that opens it.</summary>
		public Task<string> getPublicLink(string serverCode, string shareTitle, INativeView view) =>
			ExportLinkService.shareLink(serverCode, package(), designTitle, shareTitle, view);

		/// <summary>Saves the design portal's PDF of the design where the user picks.</summary>
		public Task generatePdf(string title, Action onFinish, INativeView view) =>
			ExportLinkService.savePdf(package(), title, designTitle, view, onFinish);
	}
}
