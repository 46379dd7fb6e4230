using jalrofen.app;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using frame.model;
using frame.model.file;
using jalrofen.vectors;
using beamer.model.tools.diagram;
using frame.view.editor;
using ixsavo.view.section.controls;
using YamlDotNet.Serialization;

namespace frame.view.home;

static class PackageImportDialog
{
    /// <summary>Asks the user for a package file and keeps its designs on the device (a frame's with the frames, a beam's
    /// with the beams); false when no file was picked or the file could not be imported (the user is told why).</summary>
    public static async System.Threading.Tasks.Task<bool> show(user_context userContext, jalrofen.view.INativeView view)
    {
        var (fileName, raw) = await jalrofen.view.NativeIosUIFramework.Current.openFileDialog("Open a design", new[] { ("Ixsavo design", "*.ixsavo") }, view);
        // A null body means the dialog was dismissed, so nothing is imported and the user is not
        // told anything.
        if (raw == null) return false;
        try
        {
            var package = JsonConvert.DeserializeObject<DesignFilesPackage>(raw)!;
            frame.service.api.PackageImportService.import(package, userContext);
            // Runs after import. A package with a frame design opens under the frame design
            // endpoint, and any other package opens under beam analysis.
            frame.service.api.PackageImportService.unpack(package, userContext, package.frame_design != null ? ixsavo.view.app.SHEndpoints.frame_design : ixsavo.view.app.SHEndpoints.beam_analysis);
            return true;
        }
        catch (System.Exception e) when (e is frame.service.api.PackageImportException or JsonException)
        {
            // Only import and JSON failures are caught and shown to the user; any other exception
            // reaches the caller.
            jalrofen.transport.window.alert($"{fileName} could not be opened: {e.Message}");
            return false;
        }
    }
}
