// Part of the iOS stand-in (stubs/iOS): alerts, action sheets, sharing and document pickers. With no user here,
// nothing is ever tapped: presenting one only records it on the presenting controller (an alert view, which has
// none, in the application's AlertViews).
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class WeakAttribute : Attribute { }

    public class UIAlertController : UIViewController
    {
        readonly List<UIAlertAction> actions = new List<UIAlertAction>();
        public UIAlertController() { }
        public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle) =>
            new UIAlertController { Title = title, Message = message, PreferredStyle = preferredStyle };
        public string Message { get; set; }
        public UIAlertControllerStyle PreferredStyle { get; private set; }
        public UIAlertAction[] Actions => actions.ToArray();
        public void AddAction(UIAlertAction action) => actions.Add(action);
    }

    public class UIAlertAction : NSObject
    {
        internal Action<UIAlertAction> handler;
        public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) =>
            new UIAlertAction { Title = title, Style = style, handler = handler };
        public string Title { get; private set; }
        public UIAlertActionStyle Style { get; private set; }
    }

    public class UIButtonEventArgs : EventArgs
    {
        public UIButtonEventArgs(nint buttonIndex) { ButtonIndex = buttonIndex; }
        public nint ButtonIndex { get; }
    }

    public class UIAlertView : UIView
    {
        readonly List<string> buttons = new List<string>();
        /// <summary>
        /// The delegate argument is not kept, so nothing is ever called on it, while UIKit sends
        /// the alert's button events to it.
        /// </summary>
        public UIAlertView(string title, string message, NSObject del, string cancelButtonTitle, params string[] otherButtons)
        {
            Title = title; Message = message;
            if (cancelButtonTitle != null) buttons.Add(cancelButtonTitle);
            if (otherButtons != null) buttons.AddRange(otherButtons);
        }
        public string Title { get; }
        public string Message { get; }
        public event EventHandler<UIButtonEventArgs> Clicked;
        public nint AddButton(string title) { buttons.Add(title); return buttons.Count - 1; }
        public string ButtonTitle(nint index) => buttons[(int)index];
        public bool Visible { get; private set; }
        /// Shows the alert: with no screen here, it is recorded in the application's AlertViews.
        public void Show()
        {
            Visible = true;
            UIApplication.SharedApplication.AlertViews.Add(this);
        }
        public void DismissWithClickedButtonIndex(nint index, bool animated) => Visible = false;
    }

    public class UIActivity : NSObject
    {
        public virtual string Title => null;
        public virtual NSString Type => null;
        public virtual UIImage Image => null;
        public virtual void Prepare(NSObject[] activityItems) { }
        public virtual void Perform() { }
    }

    public abstract class UIActivityItemSource : NSObject
    {
        public abstract NSObject GetPlaceholderData(UIActivityViewController activityViewController);
        public abstract NSObject GetItemForActivity(UIActivityViewController activityViewController, NSString activityType);
        public virtual string GetSubjectForActivity(UIActivityViewController activityViewController, NSString activityType) => "";
    }

    public class UIActivityViewController : UIViewController
    {
        public UIActivityViewController(NSObject[] activityItems, UIActivity[] applicationActivities)
        {
            ActivityItems = activityItems;
            ApplicationActivities = applicationActivities;
        }
        public NSObject[] ActivityItems { get; }
        public UIActivity[] ApplicationActivities { get; }
    }

    public static class UTType
    {
        public const string Content = "public.content";
        public const string ExportedContent = "public.data";
    }

    public class UIDocumentPickedAtUrlsEventArgs : EventArgs
    {
        public UIDocumentPickedAtUrlsEventArgs(NSUrl[] urls) { Urls = urls; }
        public NSUrl[] Urls { get; }
    }

    public class UIDocumentPickerViewController : UIViewController
    {
        public UIDocumentPickerViewController(string[] allowedUTIs, UIDocumentPickerMode mode) { AllowedUTTypes = allowedUTIs; DocumentPickerMode = mode; }
        public UIDocumentPickerMode DocumentPickerMode { get; }
        public string[] AllowedUTTypes { get; set; }
        public event EventHandler<UIDocumentPickedAtUrlsEventArgs> DidPickDocumentAtUrls;
        /// <summary>
        /// Nothing in this stub raises WasCancelled, while UIKit raises it when the user cancels
        /// the picker.
        /// </summary>
        public event EventHandler WasCancelled;
        /// <summary>Picks the documents at the URLs as the user would (the stand-in has no user).</summary>
        public void SimulatePick(params NSUrl[] urls) => DidPickDocumentAtUrls?.Invoke(this, new UIDocumentPickedAtUrlsEventArgs(urls));
    }

    public class UIDocumentViewController : UIViewController
    {
        public UIDocumentViewController(UIDocumentState state) { DocumentState = state; }
        public UIDocumentState DocumentState { get; }
    }

    public class UIDocumentInteractionControllerDelegate : NSObject
    {
        public virtual UIViewController ViewControllerForPreview(UIDocumentInteractionController controller) => null;
    }

    public class UIDocumentInteractionController : NSObject
    {
        public NSUrl Url { get; set; }
        public string Name { get; set; }
        public UIDocumentInteractionControllerDelegate Delegate { get; set; }
        /// <summary>
        /// Always returns false, as if no app could open the document, while UIKit shows the menu
        /// and returns true when some app can.
        /// </summary>
        public bool PresentOpenInMenu(CGRect rect, UIView inView, bool animated) => false;
    }
}
