/*
 * Builds portable view trees and walks them. The controller overload links the native and portable
 * controllers, creates the controller's view and attaches it, services the controller with
 * activity arguments and initializes it. It then walks the view tree and creates native views only
 * for nodes that lack one. Every traversal visits a node before its children, reaching them
 * through ParentView.children.
 */
using System;
using UIKit;
using Portable;
using jalrofen.view;
using jalrofen.app;
using Newtonsoft.Json;
using jalrofen.drawing;
using jalrofen.fragments;
using CoreGraphics;
using System.Runtime.CompilerServices;
using jalrofen.core.config;
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortableViewHelper
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void wireUpInitializeAndCreate(in IPortableView pview, in INativeViewFactoryArguments viewFactoryArgs, in INativeView reusableView = null)
		{
			// A supplied reusable native view is attached directly, and create is then skipped for
			// that view.
			if(reusableView != null)
				pview._nativeView = reusableView;
			else
				pview.create(viewFactoryArgs);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void wireUpInitializeAndCreate(user_context userContext, String contextData, IPortableController pcontroller, INativeViewFactoryArguments viewFactoryArgs, INativeController nativeController, activity_props props)
		{
			(nativeController as IosController).pcontroller = pcontroller;
			(pcontroller as AController).setView(pcontroller.createView(nativeController));
			// Service runs before initialize, so the activity arguments are in place when the
			// controller initializes.
			pcontroller.service(new activity_args(nativeController, pcontroller.pview, contextData, userContext, props));
			pcontroller.initialize();
			runRecursively(pcontroller.pview, i => {
				// Nodes that already have a native view are skipped, so they are not created
				// twice.
				if(i.nativeView == null)
					PortableViewHelper.wireUpInitializeAndCreate(i, viewFactoryArgs);
			});
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void runRecursively(IPortableView pview, Action<IPortableView> a)
		{
			// Applies the action to the node first, then recurses into each child in list order.
			a(pview);
			if(pview is ParentView)
				((ParentView)pview).children.ForEach(c => runRecursively(c, a));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void wireEvents(IPortableView pview)
		{
			if(pview.nativeView != null)
				pview.nativeView.wireEvents();
			if(pview is ParentView)
				((ParentView)pview).children.ForEach(c => wireEvents(c));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void unwireEvents(IPortableView pview)
		{
			if(pview.nativeView != null)
				pview.nativeView.unwireEvents();
			if(pview is ParentView)
				((ParentView)pview).children.ForEach(c => unwireEvents(c));
		}
	}
}
