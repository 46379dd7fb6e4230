using System.Collections.Generic;
using System.Threading;
using jalrofen.app;
using jalrofen.view;

namespace ixsavo.view.file
{
    /// <summary>Hands exported files to the user through the platform's save dialog, one after another.</summary>
    class FileExportService
    {
        /// <summary>Offers the payloads under the title; releases done once the last dialog is over.</summary>
        public void export(List<ExportPayload> payloads, string title, SemaphoreSlim done) => export(payloads, title, null, done);

        /// <summary>Offers the payloads from the view; releases done once the last dialog is over.</summary>
        public void export(List<ExportPayload> payloads, INativeView view, SemaphoreSlim done) => export(payloads, null, view, done);

        async void export(List<ExportPayload> payloads, string title, INativeView view, SemaphoreSlim done)
        {
            foreach (var payload in payloads)
            {
                await Platform.Current.UIFramework.saveFileDialog(title, payload.filename, payload.data, payload.filename, payload.contentType, view);
            }
            done.Release();
        }
    }
}
