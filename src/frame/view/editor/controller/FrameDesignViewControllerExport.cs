using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using frame.model.file;
using ixsavo.model.design;
using ixsavo.api;
using ixsavo.view.app;
using jalrofen.app;
using Newtonsoft.Json;

namespace frame.view.editor.controller {
    /// <summary>The design leaving the device: as a package file, or as the design portal's link or PDF of it.</summary>
    internal partial class FrameDesignViewController {
        DesignFilesPackage cachedPackage;

        /// <summary>The frame with its members' beam designs, as a package file holds them.</summary>
        public DesignFilesPackage package() => new() {
            version = DesignFilesPackage.currentVersion,
            frame_design = this.model.frame,
            frame_beams = this.model.beams.Select(b => new DesignFilesPackage.frame_beam { beam_design = b.Item1 as BeamAnalysisFile, cross_section = b.Item2 }).ToArray(),
        };

        public Task updateCachedData() {
            this.cachedPackage = package();
            return Task.CompletedTask;
        }

        /// <summary>Saves the design's package where the user picks.</summary>
        public Task exportFileToStorage() {
            var title = this.model.frame.title ?? "Frame";
            var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.cachedPackage ?? package()));
            return Platform.Current.UIFramework.saveFileDialog(title, "Frame design", data, title + ".json", "application/json", this.interaction.view?.native());
        }

        /// <summary>Uploads the design's package to the portal (serverCode: its repo endpoint) and shares the link that opens it.</summary>
        public Task<string> getPublicLink(string serverCode, string title, string shareTitle) =>
            ExportLinkService.shareLink(serverCode, package(), title ?? this.model.frame.title, shareTitle, this.interaction.view?.native());

        /// <summary>Saves the design portal's PDF of the design where the user picks.</summary>
        public Task generatePdf(string title, Action onFinish) =>
            ExportLinkService.savePdf(package(), title, this.model.frame.title ?? "Frame", this.interaction.view?.native(), onFinish);
    }
}
