/*
 * Relays out each registered view's portable owner when the keyboard has shown or is about to
 * hide; both observers are added once, on the first registration, and are never removed.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;

namespace jalrofen.view
{
	/// <summary>Keeps the native text views whose portable views are laid out again when the keyboard shows or hides.</summary>
	static class KeyboardManager
	{
		static readonly Dictionary<UIView, IPortableView> views = new Dictionary<UIView, IPortableView>();
		static NSObject didShowObserver, willHideObserver;

		public static void registerViewForUpdates(UIView view, IPortableView owner)
		{
			views[view] = owner;
			didShowObserver ??= NSNotificationCenter.DefaultCenter.AddObserver(UIKeyboard.DidShowNotification, keyboardChanged);
			willHideObserver ??= NSNotificationCenter.DefaultCenter.AddObserver(UIKeyboard.WillHideNotification, keyboardChanged);
		}

		public static void unregisterViewForUpdates(UIView view) => views.Remove(view);

		static void keyboardChanged(NSNotification notification)
		{
			// Copying the owners first lets a relayout register or unregister views without
			// breaking the loop.
			foreach (var owner in views.Values.ToArray()) owner?.relayout();
		}
	}
}
