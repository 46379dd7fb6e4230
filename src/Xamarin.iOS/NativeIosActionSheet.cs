/*
 * Shows an action sheet of labelled options and passes the chosen option's value to a callback.
 */
using System;
using Foundation;
using UIKit;
using ixtaro.app;
using jalrofen.view;
using ixtaro.core.model;
using ixtaro.core.util;
using ixtaro.lang.util;

namespace ixtaro.ixtaro.core.ios.view {
	static class NativeIosActionSheet {
		public static void showOptions<T>(UIViewController rootController, string maybeTitle, string maybeDescription, (T, string)[] options, bool showCancel, INativeView sourceView, Action<T> callback)
		{
			var dialogController = UIApplication.SharedApplication.KeyWindow.RootViewController;

			var alert = UIAlertController.Create(maybeTitle, maybeDescription, UIAlertControllerStyle.ActionSheet);
			// Each option becomes an action labelled with the option's text whose handler passes
			// on the option's value; the Cancel action invokes no callback.
			foreach (var option in options) {
				alert.AddAction(UIAlertAction.Create($"{option.Item2}", UIAlertActionStyle.Default, a => {
					callback(option.Item1);
				}));	
			}

			if (showCancel) {
                alert.AddAction(UIAlertAction.Create("Cancel", UIAlertActionStyle.Cancel, null));
            }

			// When the sheet is shown as a popover, its anchor rectangle is set from each click
			// position clickPos yields.
			foreach (var loc in sourceView.clickPos().list) {
				if (alert.PopoverPresentationController != null)
					alert.PopoverPresentationController.SourceRect = new CoreGraphics.CGRect(loc.v, loc.h, 0, 0);	
			}

			dialogController.PresentViewController(alert, true, null);
		}
	}
}
