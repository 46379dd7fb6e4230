/*
 * Sets the app configuration, registers with the iOS platform layer a handler for saving files,
 * then starts UIKit with the AppDelegate class. The handler writes data straight to file URLs,
 * offers other targets through the native save dialog, and shows an alert when that dialog reports
 * it did not finish.
 */
using UIKit;
using jalrofen.core.ios.app;
using ixtaro.app;
using jalrofen.view;
using Foundation;
using ixtaro.ios.view;
using ixtaro.ixtaro.core.ios.view;

namespace ixtaro.app
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main (string[] args)
        {
            // the app's settings: where its web API and the design portal answer
            global::jalrofen.app.Configuration.Current = new global::jalrofen.app.Configuration();
            IosPlatform.init((_, url, fileType, data) => {
                    Foundation.NSData rawData;
                    Foundation.NSError err;

                    // The url string is parsed once, and its scheme decides between writing
                    // directly and asking the user.
                    var maybeUrl = Foundation.NSUrl.FromString(url);
                    if (data is {} d) {
                        rawData = Foundation.NSData.FromArray(d);
                        // A file URL is written atomically, with no dialog shown.
                        if (maybeUrl.Scheme == NSFileProtocol.Scheme) {
                            rawData.Save(maybeUrl, true, out err);
                        } else {
                            // Any other scheme goes through the save dialog; a false result means
                            // the user did not complete it, so an alert with a single OK action is
                            // shown on the currently visible controller.
                            NativeIosSaveFileDialog.nativeSaveFileDialog(IosPlatform.currentVisibleView, fileType, url, data).LetSuccess(wrap => {
                                    if (wrap) {
                                        return;
                                    }

                                    using (var controller = new UIAlertController()) {
                                        controller.Title = "Failed to save";
                                        controller.Message = "The save dialog was not complete. Please try again";
                                        controller.AddAction(UIAlertAction.Create("OK", UIAlertActionStyle.Default, null));
                                        IosPlatform.currentVisibleController.PresentViewController(controller, true, null);
                                    }
                            });
                        }

                        return;
                    }

                    // With no data, the url itself is passed on as a link to save.
                    if (url is {} u && data is null) {
                        NativeIosSaveFileDialog.nativeSaveLink(IosPlatform.currentVisibleView, u, fileType, data);
                        return;
                    }
            }, IosPlatform.IosPlatformConfig.forProduction);
            UIApplication.Main(args, null, "AppDelegate");
        }
    }
}
