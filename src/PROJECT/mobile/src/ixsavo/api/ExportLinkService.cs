using jalrofen.app;
using jalrofen.model;
using ixsavo.model;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using frame.model.file;
using ixsavo.view.app;
using jalrofen.transport;
using jalrofen.view;
using Newtonsoft.Json;

namespace ixsavo.api;

/// <summary>A design leaving through the design portal: as a link that opens it, or as a PDF of it.</summary>
internal class ExportLinkService
{
    static IUIFramework ui => Platform.Current.UIFramework;

    /// <summary>Uploads the design's package to the portal's repo endpoint and shares the link the portal answers with.</summary>
    public static async Task<string> shareLink(string repoEndpoint, DesignFilesPackage package, string title, string shareTitle, INativeView view)
    {
        try
        {
            // The portal answers with the link itself as UTF-8 text, not as JSON; the package goes
            // out serialized with Newtonsoft.
            var link = Encoding.UTF8.GetString(await http.post(repoEndpoint, JsonConvert.SerializeObject(package)));
            // The await can resume off the main thread, so the share sheet is posted to it; the
            // link is returned without waiting for the sheet.
            ui.runOnMainThread(() => ui.shareAction(title, shareTitle, link, view));
            return link;
        }
        catch (HttpRequestException e)
        {
            // Only HTTP request failures are reported here and answered with null; other exception
            // types are not caught.
            ui.runOnMainThread(() => jalrofen.transport.window.handleApiFailure(e));
            return null;
        }
    }

    /// <summary>Has the portal make a PDF of the design's package and saves it where the user picks; then calls onFinish.</summary>
    public static async Task savePdf(DesignFilesPackage package, string title, string fileName, INativeView view, Action onFinish)
    {
        try
        {
            var pdf = await http.post(SHEndpoints.pdfEndpoint, JsonConvert.SerializeObject(package));
            // onFinish is called only after the save dialog is awaited, on the main thread, so it
            // marks the end of the save.
            ui.runOnMainThreadAsync(async () => { await ui.saveFileDialog(title, fileName, pdf, fileName + ".pdf", "application/pdf", view); onFinish?.Invoke(); });
        }
        catch (HttpRequestException e)
        {
            // onFinish runs on failure too, so a caller waiting on it is released either way.
            ui.runOnMainThread(() => { jalrofen.transport.window.handleApiFailure(e); onFinish?.Invoke(); });
        }
    }
}
