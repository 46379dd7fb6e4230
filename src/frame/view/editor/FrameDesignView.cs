/*
 * Builds and lays out the frame designer screen: a top toolbar, the frame editor, an optional tool
 * panel on the right and a numpad, all driven by one shared FrameDesignViewController. create
 * builds any child not already passed in through the setters and adds it. It then hooks the
 * controller's callbacks, so that model changes redraw the editor, refresh undo and redo, and feed
 * the tool panel. Opening or closing the panel only flips a flag and requests layout.
 * LayoutSubviews then picks the wide layout (with a side panel) or the narrow one, and records
 * whether the side panel fits, which the next expand request reads. The controller and user
 * context must be set before create runs, since create dereferences the controller.
 */
using System;
using System.Linq;
using System.Web;
using UIKit;
using Foundation;
using CoreGraphics;

using jalrofen.app;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.output;
using jalrofen.text;
using jalrofen.view;
using jalrofen.view.ios;
using jalrofen.view.components;
using ixsavo.media;
using ixsavo.model;
using ixsavo.model.service;
using ixsavo.view.components;
using ixsavo.view.constant;
using ixsavo.view.design.editor;
using ixsavo.view.design.numpad;
using ixsavo.view.form;
using ixsavo.view.session.home;
using ixsavo.view.session.profile;
using ixsavo.view.authenticated;
using ixsavo.view.unauthenticated;
using ixsavo.view.design.controller;
using frame.model.@file;
using frame.view.editor.controller;

namespace frame.view.editor.view
{ 
	internal class FrameDesignView : PortableGroupView
	{
		
		#region Views

		jalrofen.app.user_context _userContext;
		FrameEditor _frameEditor;
		
		HookableNumpadView numpad;
		/// <summary>
		/// Stays null when Settings.enableToolPanel was false at create time. Each use checks for
		/// null, either directly or through isRightPanelExpanded.
		/// </summary>
		FrameToolPanel maybeToolPanel;
		
		FrameDesignViewTopToolbar _topToolbar;

		ErrorAlert errorAlert;

		FrameDesignViewController _controller;
		
		#endregion


		#region Views & Settings
		
		public jalrofen.app.user_context userContext { set{ _userContext = value; } }
		public FrameEditor frameEditor { set{ _frameEditor = value; } }

		public FrameDesignViewTopToolbar topToolbar { set{ _topToolbar = value; } }
		public FrameDesignViewController controller { set{ _controller = value; } }

		#endregion


		#region Internal State
		
		bool enableToolPanel { get {
			return Settings.enableToolPanel;
		} }
		
		jalrofen.core.config.theme theme{
			get{ return Settings.theme; }
		}

		/// <summary>
		/// This becomes true only when showToolPanel is passed true, which needs an existing panel
		/// and a wide last layout. layoutDesktopView relies on this before calling
		/// maybeToolPanel.layout.
		/// </summary>
		bool isRightPanelExpanded = false;
		/// <summary>
		/// Rewritten on every LayoutSubviews, so it describes the most recent layout and stays
		/// false until the first one. expandToolPanel reads it to choose between the side panel and
		/// a separate beam edit screen.
		/// </summary>
		bool isRightPanelLayoutAvailable = false;

		bool rightPanelExpanded { set{ isRightPanelExpanded = value; } }
		bool rightPanelLayoutAvailable { set{ isRightPanelLayoutAvailable = value; } }
		
		#endregion
		
		
		public override void create ()
		{
			// Children passed in through the setters are kept; the rest are built here and share
			// the same controller and user context.
			_frameEditor ??= new FrameEditor { controller = _controller, user = _userContext };
			_topToolbar ??= new FrameDesignViewTopToolbar { userContext = _userContext, controller = _controller };
			numpad ??= new HookableNumpadView ();
			if (enableToolPanel)
				maybeToolPanel ??= new FrameToolPanel { userContext = _userContext, frameDesignViewController = _controller };
			AddSubview (_topToolbar);
			AddSubview (_frameEditor);
			if (maybeToolPanel != null) AddSubview (maybeToolPanel);
			AddSubview (numpad);

			// updateEditorDom refreshes the editor's buttons before redrawing, while
			// updateEditorResults only redraws.
			_controller.updateEditorDom = _ => { _frameEditor.updateAllButtons (); _frameEditor.invalidate (); };
			_controller.updateEditorResults = _ => _frameEditor.invalidate ();
			_controller.onRevisionStateChanged = () => _topToolbar.onRevisionStateUpdated ();
			_controller.updateToolPanel.callback = model => maybeToolPanel?.receiveProps (model);
			_controller.onSelectBeamInToolPanel.callback = id => maybeToolPanel?.receiveProps (id);
			maybeToolPanel?.receiveProps (_controller.model); // the frame as it was opened
			// the selected member's beam design: in the side panel where there is room for it, else on its own screen
			void showToolPanel (bool shown) {
				// Sets this view's flag and the editor's own copy together so the two agree.
				// SetNeedsLayout defers the frame changes to the next LayoutSubviews.
				rightPanelExpanded = _frameEditor._toolPanelIsVisible = shown;
				if (maybeToolPanel != null) maybeToolPanel.hidden = !shown;
				SetNeedsLayout ();
			}
			_frameEditor.expandToolPanel = () => {
				// With no panel, or in a narrow layout, a single selected beam opens the beam edit
				// screen instead. If nothing is selected, nothing opens and the panel stays
				// hidden.
				if ((maybeToolPanel == null || !isRightPanelLayoutAvailable) && _controller.model.singleSelectedBeam != null) _controller.interaction.startBeamEditActivity ();
				showToolPanel (maybeToolPanel != null && isRightPanelLayoutAvailable);
			};
			_frameEditor.collapseToolPanel = () => showToolPanel (false);
			// the settings open in the side panel; its bar's Done folds the panel away, back on the selected member or the palette
			_topToolbar.onSettingsClicked = () => { maybeToolPanel?.displaySettingsPanel (); showToolPanel (maybeToolPanel != null && isRightPanelLayoutAvailable); };
			if (maybeToolPanel != null) maybeToolPanel.onCloseSettings = () => {
				showToolPanel (false);
				maybeToolPanel.receiveProps ((_controller.model.singleSelectedBeam as ixsavo.model.design.BeamAnalysisFile)?.id);
			};
			_frameEditor.updateAllButtons ();

			// Runs after every child exists, because wireEvents calls into each of them.
			wireEvents ();
		}
		
		
		public override void style ()
		{
			Background = new color (0x353535FFU);
			_topToolbar.style ();
			_frameEditor.style ();
			maybeToolPanel?.style ();
		}
		
		public override void wireEvents ()
		{
			numpad.onLayoutRequested += handleNumpadLayoutRequest;
			_topToolbar.wireEvents ();
			_frameEditor.wireEvents ();
			maybeToolPanel?.wireEvents ();
		}
		
		public override void unwireEvents ()
		{
			numpad.onLayoutRequested -= handleNumpadLayoutRequest;
			_topToolbar.unwireEvents ();
			_frameEditor.unwireEvents ();
			maybeToolPanel?.unwireEvents ();
		}

		public override void LayoutSubviews ()
		{
			// The wide layout needs both flags to hold. Otherwise the narrow layout runs and the
			// side panel counts as unavailable.
			var wideScreenMode = Settings.viewPortIsWide && Settings.largeFormatDisplay;
			if (wideScreenMode) {
				rightPanelLayoutAvailable = true;
				var layoutRightPanel = isRightPanelExpanded;
				layoutDesktopView (this.frame, layoutRightPanel);
			}
			else {
				rightPanelLayoutAvailable = false;
				layoutMobileView (this.frame);
			}
		}

		void layoutDesktopView (rectangle _frame, bool rightPanelExpanded)
		{
			var s = Settings.unit;

			// The side strip is 14 large units wide, so sideViewWidth is the smaller of
			// scaledSideViewWidth and that strip. For example, a 1000-wide frame with largeUnit 10
			// gives mainViewWidth 860 and a side width of at most 140.
			var mainViewWidth = _frame.width - s.largeUnit * 14;
			var sideViewWidth = Math.Min (s.scaledSideViewWidth, _frame.width - mainViewWidth);
			var mainViewFrame = new rectangle (s.zero, s.zero, mainViewWidth, _frame.height);

			// When expanded, the main area shifts right by half the strip, which is 7 large units.
			if(rightPanelExpanded)
				mainViewFrame = new rectangle (s.largeUnit * 7, s.zero, mainViewWidth, _frame.height);
			
			var viewWithTopBar = children.Where( c=> c is FrameDesignViewTopToolbar ).FirstOrDefault();
			// The height comes from the toolbar child's rowHeight. If no such child is an
			// APortableView, the lifted addition yields null and ?? turns it into 0.
			var toolbarHeight = 0 * s.unit + (viewWithTopBar as APortableView)?.rowHeight ?? 0;
			var mainViewY = toolbarHeight;

			// Table view
			_frameEditor.frame = new rectangle (
				x: mainViewFrame.x + ( rightPanelExpanded ? new nfloat[] { s.gridUnit, s.largeUnit }.Max() : s.bigUnit2 ),
				y: mainViewY,
				width: mainViewFrame.width - 2 * s.scaledBorderSize,
				height: mainViewFrame.height - toolbarHeight - s.scaledBorderSize);

			// The numpad keeps its size and is centred vertically in the space above its visible
			// part, then moved down 8 when shown. With mainViewY 50, height 700, padding 10 and vh
			// 200: (750 - 210 - 8) / 2 + 8 = 274. With vh 0: (750 - 8) / 2 = 371.
			var vh = numpad.visibilityHeight;
			var np = (numpad.frame = new rectangle(
				new point(
					this.frame.width - (s.huge + s.largeUnit7),
					((mainViewY + mainViewFrame.height - ( vh + ( vh != 0 ? s.scaledPadding : 0 )) - 8 ) / 2 ) +
						( vh != 0 ? 8 : 0 )
					),
				numpad.frame.size ));

			_topToolbar.frame = new rectangle (
				0, 0, _frame.width, toolbarHeight);

			// If the distractor panel is not visible, then do nothing
			var show = rightPanelExpanded;
			var visibleY = s.scaledToolbarSize;
			var hidingY = s.huge;
			var maybeToolPanelY = (show ? visibleY : hidingY);
			var maybeToolPanelWidth = sideViewWidth;
			// The panel's right edge meets the main area's right edge. With a 1000-wide frame and
			// largeUnit 10 that edge is at 70 + 860 = 930, and the panel's top sits at the toolbar
			// size.
			var maybeToolPanelX = mainViewFrame.x + mainViewFrame.width - (show ? sideViewWidth : 0);
			
			// A hidden panel is not laid out and keeps its last frame.
			if(show) maybeToolPanel.layout (new rectangle (
				maybeToolPanelX,
				maybeToolPanelY,
				maybeToolPanelWidth,
				mainViewFrame.height - s.scaledToolbarSize
				));
		}

		void layoutMobileView (rectangle _frame)
		{
			var s = Settings.unit;

			var toolbarHeight = s.scaledToolbarSize;
			_topToolbar.frame = new rectangle (0, 0, _frame.width, toolbarHeight);
			var viewWithTopBar = children.Where( c=> c is FrameDesignViewTopToolbar ).FirstOrDefault();
			// The toolbar frame was just set, so its height is read back from the children, or 0
			// if the toolbar is absent.
			var mainViewY = 0 * s.unit + viewWithTopBar?.frame.height ?? 0;

			// The narrow layout never sets the tool panel or numpad frames. The editor takes what
			// is left, for example 800 - 200 - 60 = 540 for a view height of 800, a numpad
			// visibility of 200 and a toolbar of 60.
			var table =
					this.frame.height -
					numpad.visibilityHeight -
					mainViewY;

			_frameEditor.frame = new rectangle (
				x: s.zero,
				y: mainViewY,
				width: _frame.width - 2 * s.zero,
				height: table );
		}

		public override void onClearPortableFocus (FocusableView sender)
		{
			
		}

		/// <summary>
		/// Pins the numpad to the bottom-right corner, inset by the padding, so only
		/// visibilityHeight of it shows. An 800-high view with vh 200 and padding 10 puts its top
		/// at 590. With vh 0 the top is at 790, leaving it mostly below the view.
		/// </summary>
		void handleNumpadLayoutRequest()
		{
			var s = Settings.unit;
			
			var vh = numpad.visibilityHeight;
			var pw = numpad.frame.width;
			var ph = numpad.frame.height;
			var np = ( numpad.frame = new rectangle(
				new point(
					this.frame.width - pw - s.scaledPadding,
					this.frame.height - vh - s.scaledPadding
				),
				new Vector (pw, ph)
			));
		}
	}
}
