/*
 * Saves bytes for the user by pushing a document screen whose Done button starts the export, and
 * returns a task that completes when Done is tapped. HTML types are handed to a share web page in
 * a URL. Any other type is written to a temporary file and offered through the system's Open In
 * menu.
 */
using System;
using System.Threading.Tasks;
using UIKit;
using jalrofen.core.ios.app;
using ixtaro.core.model;
using ixtaro.core.util;
using ixtaro.ixtaro.core.view;
using ixtaro.lang.util;
using ixtaro.material.model;
using ixtaro.io.util.filesystem;
using Foundation;
using jalrofen.view;
using ixtaro.ixtaro.core.ios.view;

namespace ixtaro.ios.view
{
	static class NativeIosSaveFileDialog
	{
		/// <summary>
		/// Keeps the latest interaction controller referenced after the Done handler returns, while
		/// its menu is on screen.
		/// </summary>
		private static UIDocumentInteractionController documentControllerRef;

		internal static async Task<bool> nativeSaveFileDialog(INativeView view, string type, string fileName, byte[] data) {
			var tcs = new TaskCompletionSource<bool>();
			void shareLambda(object sender, EventArgs args) {
				var rootController = UIApplication.SharedApplication.KeyWindow.RootViewController;

				// The type test ignores case and surrounding spaces and matches any type that
				// contains html.
				if (type.Trim().ToLower().Contains("html")) {
					IosPlatform.currentVisibleView.openUrl(new IxtaroUrl("https://share.example/share", new ("prettyFileName", fileName), new ("content", data.encodeUrlData())));
					tcs.TrySetResult(true);
				} else {
					var sourceView = rootController.View;
					// Takes the text after the last dot: "beam.v2.pdf" has two dots, so index 2
					// gives "pdf"; a name with no dot is used whole.
					var fileTypeName = fileName.Split('.')[fileName.AsSpan().Count('.')];

					documentControllerRef = new UIDocumentInteractionController {
						Url = NSUrl.FromFilename(System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"{$"{NSDate.Now}".md5Hash()}.{fileTypeName}")),
						Name = fileName,
						Delegate = new UIDocumentInteractionControllerDelegateImpl()
					};

					NSData.FromArray(data).Save(documentControllerRef.Url, true, out _);
					documentControllerRef.PresentOpenInMenu(sourceView.Frame, sourceView, true);
					tcs.TrySetResult(true);
				}
			}

            var viewController = IosPlatform.currentVisibleController;

			viewController.LetNotNull((UIViewController sourceController) => {
				UIDocumentViewController controller = null; 
				controller = new UIDocumentViewController(UIDocumentState.Normal) { 
					Title = view.viewTitle,
					HidesBottomBarWhenPushed = true,
					NavigationItem = {
						LeftBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Done, shareLambda)
					}
				};
				
				sourceController.NavigationController.PushViewController(controller, true);
			});

			return await tcs.Task;
		}

		internal static async Task nativeSaveLink(INativeView view, string url, string fileType, byte[] data) {
		}
	}
}
