/*
 * An application delegate base whose Window setter stores the new window and then hands it to the
 * subclass's Configure. The object that Configure returns is discarded.
 */
using System;
using UIKit;
using jalrofen.app;
using jalrofen.view;
using jalrofen.drawing;
using graphics = jalrofen.drawing;
using CoreGraphics;
using Foundation;
using jalrofen.vectors;
using Portable;
using jalrofen.store;
using jalrofen.core.config;
using jalrofen.core;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
	public abstract class IosAppDelegate : UIApplicationDelegate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Object Configure(UIWindow window);

		private UIWindow window;
		public override UIWindow Window { [MethodImpl(MethodImplOptions.NoInlining)] get { return window; } [MethodImpl(MethodImplOptions.NoInlining)] set {
			window = value;
			// Runs on every assignment of Window, so Configure runs again if the window is
			// replaced.
			Configure(window);
		}}
	}
}
