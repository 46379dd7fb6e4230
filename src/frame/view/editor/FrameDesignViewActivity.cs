/*
 * Opens the frame designer on a stored frame. create blocks until the shared
 * FrameDesignViewController has loaded the design named by the context, and only then builds the
 * view around that controller.
 */
using System;
using System.Threading.Tasks;
using CoreGraphics;

using System.Web;
using UIKit;
using Foundation;

using jalrofen.view;
using jalrofen.view.form;
using jalrofen.view.ios;
using jalrofen.view.ios.web;
using jalrofen.app;
using jalrofen.model.ios;
using jalrofen.code.constant;
using jalrofen.model.local;
using jalrofen.model.remote;
using jalrofen.core;
using jalrofen.text;
using jalrofen.drawing;
using jalrofen.output;

using ixsavo.local.course;
using ixsavo.media;
using ixsavo.model.content;
using ixsavo.model.service;
using ixsavo.view.authenticated;
using ixsavo.view.components;
using ixsavo.view.unauthenticated;
using ixsavo.view.constant;
using ixsavo.view.design.editor;
using frame.model.@file;
using frame.view.editor.controller;
using ixsavo.view.design.controller;

namespace frame.view.editor.view
{
	/// <summary>The frame designer, opened on a stored frame: its context is the frame's edit_frame_design_context.</summary>
	internal class FrameDesignViewActivity :
			PortableController<FrameDesignView>
	{
		/// <summary>
		/// One controller per activity, handed to the view, which passes it on to the toolbar,
		/// editor and tool panel.
		/// </summary>
		readonly FrameDesignViewController designViewController = new FrameDesignViewController ();

		public override void create ()
		{
			// GetResult blocks create until loading finishes, so the view is never built before
			// the data is loaded.
			createAsync().GetAwaiter().GetResult();
			
			wireEvents ();
		}

		async Task<bool> createAsync()
		{
			// The cast throws InvalidCastException if the activity was opened with any other
			// context type.
			var design = (edit_frame_design_context)context;
			designViewController.userContext = userContext;
			designViewController.collection = design.collection;
			designViewController.frameDesignId = design.frameDesignId;
			await designViewController.loadStoredData();
			base.create();
			// Both properties must be assigned before createIfNeeded, because the view's create
			// wires callbacks onto the controller.
			view.userContext = userContext;
			view.controller = designViewController;
			view.createIfNeeded();
			return true;
		}

		public override void initView ()
		{
			base.initView ();
		}

		public override void viewWillAppear ()
		{
			base.viewWillAppear ();
		}
		
		public override void wireEvents ()
		{
			view.wireEvents();
		}

		public override void unwireEvents ()
		{
			view.unwireEvents();
		}
	}
}
