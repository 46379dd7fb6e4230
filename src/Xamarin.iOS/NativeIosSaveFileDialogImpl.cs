/*
 * Supplies pieces for the system share sheet: an item source that hands out one fixed item and
 * subject, and an activity that opens a URL in the app's current view.
 */
using System;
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

namespace ixtaro.ios.view {
	class ShareActivityItemSource : UIActivityItemSource {
        readonly NSObject item;
        readonly string subject;
        readonly string subtitle;

        internal ShareActivityItemSource(NSObject item, string subject, string subtitle) {
            this.item = item;
            this.subject = subject;
            this.subtitle = subtitle;
        }

        /// <summary>
        /// The placeholder and the item for every activity are the same object.
        /// </summary>
        public override NSObject GetPlaceholderData(UIActivityViewController activityViewController) => item;

        public override NSObject GetItemForActivity(UIActivityViewController activityViewController, NSString activityType) => item;

        public override string GetSubjectForActivity(UIActivityViewController activityViewController, NSString activityType) => subject;
    }

	public class CustomBrowserActivity : UIActivity  {
		NSUrl _url;

		public override string Title => "Open Here";

		public override NSString Type => new NSString ("com.example.custombrowser");

		public override UIImage Image => UIImage.FromBundle ("browser.png");

		public override void Prepare (NSObject[] activityItems)
		{
			// A URL item is used as given, and a text item becomes a DuckDuckGo search for that
			// text; when several items qualify, the last one listed wins.
			foreach (var item in activityItems) {
				if (item is NSUrl) {
					_url = (NSUrl)item;
				}
				if (item is NSString) {
					var str = (NSString)item;

					var query = new NSString ("https://duckduckgo.com/?q=" + Uri.EscapeDataString (str.ToString ()));
					_url = new NSUrl (query);
				}

			}
		}

		public override void Perform ()
		{
			// Opens the URL chosen in Prepare, so Prepare must run first.
			IosPlatform.currentVisibleView.openUrl(new global::ixtaro.material.model.IxtaroUrl(_url.ToString()));
		}
	}


}
