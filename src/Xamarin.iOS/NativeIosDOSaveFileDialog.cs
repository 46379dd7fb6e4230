/*
 * Lets the user pick one document to import and returns its file name and text contents as a task.
 * The picker is built and presented on the main thread, and the task completes only from the
 * picker's pick or cancel event. Blocking the main thread while waiting on it would keep the
 * picker from ever appearing.
 */
using System;
using System.Linq;
using UIKit;
using jalrofen.core.ios.app;
using Foundation;
using jalrofen.view;
using System.Threading.Tasks;
using ixtaro.material.model;

namespace ixtaro.ios.view
{
    static class NativeIosOpenFileDialog
    {
        internal static Task<(string fileName, string raw)> nativeOpenFileDialog(INativeView view, string title, (string description, string fileType)[] filter, UIViewController maybeController) {
            var picked = new TaskCompletionSource<(string fileName, string raw)>();
            UIApplication.SharedApplication.BeginInvokeOnMainThread(() =>  {
                var dp = new UIDocumentPickerViewController(new[] { "*" }, UIDocumentPickerMode.Import);
                dp.DidPickDocumentAtUrls += (object sender, UIDocumentPickedAtUrlsEventArgs args) => {
                    var picker = (UIDocumentPickerViewController) sender;
                    if (picker.DocumentPickerMode == UIDocumentPickerMode.Import) {
                        foreach (NSUrl url in args.Urls) {
                            IosPlatform.IosPlatformConfig.iosLogger(url.AbsoluteString);
                        }
                        // Only the first picked URL is read, as text; the others are only logged.
                        picked.TrySetResult((fileName: System.IO.Path.GetFileName(args.Urls[0].Path), raw: System.IO.File.ReadAllText(args.Urls[0].Path)));
                    }

                    dp.DismissViewController(true, null);
                };

                dp.WasCancelled += (object sender, EventArgs args) => {
                    dp.DismissViewController(true, null);
                    // Cancelling completes the task with a null name and null contents.
                    picked.TrySetResult((fileName: null, raw: null));
                };

                // Only the first character of each filter's file type is inspected: "*" allows any
                // content, and any other character allows exported content, so ".json" adds
                // exported content; an empty type adds nothing.
                foreach (var (_, fileType) in filter) {
                    foreach (var dpFileType in fileType) {
                        var dpUttype = dpFileType switch {
                            '*' => UTType.Content,
                            '.' => UTType.ExportedContent,
                            _ => UTType.ExportedContent
                        };
                        dp.AllowedUTTypes = dp.AllowedUTTypes.Append(dpUttype).ToArray();
                        break;
                    }
                }
                
                if (maybeController is {} c) {
                    c.PresentViewController(dp, true, null);
                }
                else {
                    IosPlatform.currentVisibleController.PresentViewController(dp, true, null);
                }
            });
            return picked.Task;
        }
    }
}
