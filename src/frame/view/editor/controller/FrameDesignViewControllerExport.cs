using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using frame.model.file;
using ixsavo.model.design;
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

        /// <summary>Shares the design portal's link to the design on the server.</summary>
        public string getPublicLink(string serverCode, string title, string shareTitle) {
            var url = SHEndpoints.webAppEndpoint + SHEndpoints.frame_design + "=" + Uri.EscapeDataString(this.frameDesignId ?? "") + "&server=" + Uri.EscapeDataString(serverCode ?? "");
            Platform.Current.UIFramework.shareAction(shareTitle, title, url, this.interaction.view?.native());
            return url;
        }

        /// <summary>Shares the design portal's PDF of the design.</summary>
        public string generatePdf(string title, Action onFinish) {
            var url = SHEndpoints.pdfEndpoint + "?" + SHEndpoints.frame_design + "=" + Uri.EscapeDataString(this.frameDesignId ?? "");
            Platform.Current.UIFramework.shareAction(title, "PDF", url, this.interaction.view?.native());
            onFinish?.Invoke();
            return url;
        }
    }
}
