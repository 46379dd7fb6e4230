/*
 * Saves design files through a file export service and waits for it. Each entry point makes a
 * semaphore with no permits, hands it to the service and awaits it, so a call returns only once
 * the service releases it. save asks whether to switch to the package's prepended file paths. It
 * then exports the first file alone, as a PDF or ixsavo payload, when the one-file check passes,
 * or every file of the package otherwise. savePayloads lets the user name payloads lacking a
 * filename, drops any still blank, and stops if the user cancels.
 */
using System.Threading;
using System.Threading.Tasks;
using ixsavo.view.file;
using jalrofen.app;
using model.project.design;
using jalrofen.view;
using frame.model.file;
using System.Collections.Generic;

namespace ixsavo.view.controllers
{
    static class PackageSaveFlow
    {
        public static async Task save(DesignFilesPackage package, string? maybeTitle, INativeView nativeView)
        {
            // The first file's path drives the extension and the one-file check, so an empty file
            // list throws here.
            var filepath = package.files[0].filepath;
            var extension = System.IO.Path.GetExtension(filepath);
            var exportService = new FileExportService ();

            var shouldSaveToPrependedFilepath = await UserDialogs.saveToPrependedFilepathSelected (nativeView, extension);
            if (shouldSaveToPrependedFilepath)
            {
                package.files = DesignFilesPackage.prependDateToFilepaths (package.files);
                // The path is read again from the replaced list, so the one-file check and the
                // file name use the prepended path.
                filepath = package.files[0].filepath;
            }

            // Starts with zero permits, so WaitAsync below blocks until the export service
            // releases it.
            var doneBlock = new SemaphoreSlim(0);
            if (SelectiveSaveHelper.oneFileMode (package.files, filepath))
            {
                    var file = package.files [0];
                    var filename = System.IO.Path.GetFileName(filepath);
                    var mime = ExportConstants.Mime.forExtension (extension);
                    switch (mime)
                    {
                        case ExportConstants.Mime.Pdf:
                            exportService.export (new List<ExportPayload> {
                                new ExportPayload {
                                    contentType = mime,
                                    data = file.data,
                                    filename = filename,
                                },
                            }, maybeTitle!, doneBlock);
                            break;
                        case ExportConstants.Mime.Ixsavo:
                            exportService.export (new List<ExportPayload> {
                                new ExportPayload {
                                    contentType = mime,
                                    data = file.data,
                                    filename = filename,
                                },
                            }, maybeTitle!, doneBlock);
                            break;
                    }
            }
            else
            {
                exportRevisions (package, filepath, maybeTitle, exportService, doneBlock);
            }

            await doneBlock.WaitAsync();
        }

        public static async Task savePayloads(
            List<ExportPayload> exportPayloads,
            INativeView nativeView
        )
        {
            var exportService = new FileExportService ();

            var doneBlock = new SemaphoreSlim (0);

            var nonEmptyFilenames = new List<ExportPayload>();
            foreach (var payload in exportPayloads)
            {
                // the filename might be an empty string, in which case we won't export it
                // return true if the file export should be canceled.
                bool shouldCancelExport = ixsavo.view.UserDialogs.updateFilenameIfEmpty(ref payload.filename, payload.data);
                // Cancelling on any payload returns before the export, so nothing is saved, not
                // even payloads already named.
                if (shouldCancelExport)
                {
                    // the user touched the cancel button, so we don't save
                    return;
                }

                // not empty
                if (!string.IsNullOrWhiteSpace(payload.filename))
                {
                    // Payloads whose name is still empty or whitespace after the prompt are left
                    // out of the export.
                    nonEmptyFilenames.Add(payload);
                }
            }

            exportService.export(nonEmptyFilenames, nativeView, doneBlock);

            await doneBlock.WaitAsync();
        }

        private static void exportRevisions(DesignFilesPackage package, string filepath, string? maybeTitle, FileExportService exportService, SemaphoreSlim doneBlock)
        {
            var payloads = parseRevisionsFromPackage(package);
            exportService.export (payloads, maybeTitle!, doneBlock);
        }

        private static List<ExportPayload> parseRevisionsFromPackage(DesignFilesPackage package)
        {
            var files = package.files;

            // Every payload takes the content type of the first file's extension, so a package
            // mixing file kinds labels them all alike.
            var mediaType = ExportConstants.Mime.forExtension (System.IO.Path.GetExtension (files [0].filepath));
            var exportPayloads = new List<ExportPayload> ();
            foreach (var file in files)
            {
                // Unlike the single-file path, these payloads carry each file's modified date.
                var payload = new ExportPayload {
                    contentType = mediaType,
                    data = file.data,
                    filename = System.IO.Path.GetFileName(file.filepath),
                    modifiedDate = file.modifiedDate,
                };
                exportPayloads.Add (payload);
            }

            return exportPayloads;
        }
    }
}
