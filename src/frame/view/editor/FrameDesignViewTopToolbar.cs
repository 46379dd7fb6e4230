/*
 * Shows a row of seven buttons above the frame editor that forward to the shared
 * FrameDesignViewController: undo, redo, file export, link export, PDF export, save and settings.
 * create sets rowHeight, which FrameDesignView reads as the toolbar's height in its wide layout.
 * LayoutSubviews lines the buttons up from left to right. Undo and redo visibility is refreshed
 * through onRevisionStateUpdated whenever the controller reports a revision change.
 */
using System;
using CoreGraphics;

using jalrofen.app;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.output;
using jalrofen.view;
using jalrofen.view.components;
using jalrofen.view.ios;
using jalrofen.drawing;
using jalrofen.media.constant;

using ixsavo.media;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.model;

using frame.view.editor.controller;

namespace frame.view.editor.view
{
	internal partial class FrameDesignViewTopToolbar : SimpleNavigationTopToolbar
	{
		jalrofen.app.user_context _userContext;
		FrameDesignViewController _controller;

		RoundButtonUIViewEx undoButton;
		RoundButtonUIViewEx redoButton;
		ExportToFileButton exportFileButton;

		public RoundButtonUIViewEx saveButton;
		
		ExportLinkButton exportLinkButton;
		ExportPdfButton exportPdfButton;
		
		RoundButtonUIViewEx menuButton;

		/// <summary>
		/// Assigned by FrameDesignView. It is read at click time, not when events are wired, so
		/// assigning it after wireEvents still takes effect.
		/// </summary>
		Action _onSettingsClicked;

		public jalrofen.app.user_context userContext { set{ _userContext = value; } }
		public FrameDesignViewController controller { set{ _controller = value; } }

		public Action onSettingsClicked { set{ _onSettingsClicked = value; } }
		
		public override void create ()
		{
			undoButton = new RoundButtonUIViewEx { caption = "Undo" };
			redoButton = new RoundButtonUIViewEx { caption = "Redo" };
			exportFileButton = new ExportToFileButton ();
			saveButton = new RoundButtonUIViewEx { caption = "Save" };
			exportLinkButton = new ExportLinkButton { caption = "Link" };
			exportPdfButton = new ExportPdfButton { caption = "PDF" };
			menuButton = new RoundButtonUIViewEx { caption = "Settings" };
			add (undoButton, redoButton, exportFileButton, exportLinkButton, exportPdfButton, saveButton, menuButton);
			rowHeight = Settings.unit.scaledToolbarSize;
		}
		
		public override void style ()
		{
			Background = Settings.theme.defaultTextUnderViewBackground;
		}
		
		public override void wireEvents ()
		{

			menuButton.onClick = (new Action<IPortableView>( (a) => { _onSettingsClicked(); } ));
			saveButton.onClick = (new Action<IPortableView>( (a) => { onSaveFileClicked(); } ));
			exportFileButton.onExportToFile = (code) => { onExportFileClicked (); };
			undoButton.onClick = (new Action<IPortableView>( (a) => { _controller.triggerUndo(); } ));
			redoButton.onClick = (new Action<IPortableView>( (a) => { _controller.triggerRedo(); } ));
			
			// Passes the button's title and completion callback straight to the controller's
			// generatePdf.
			exportPdfButton.onPdfClick = (clickedView, title, onFinish) => {
				var output = (_controller as FrameDesignViewController).generatePdf(title, onFinish);
			};
			exportLinkButton.onShareLinkClick = (clickedView, shareTitle, serverCode) => {
				// The link request combines the button's server code and share title with this
				// toolbar's own title.
				var output = (_controller as FrameDesignViewController).getPublicLink (serverCode, title, shareTitle);
			};
		}

		public override void unwireEvents ()
		{
			
		}

		public override void LayoutSubviews ()
		{
			var mActionSize = Settings.unit.enlargedEditorMenuButtonDimension;
			var mActionPadding = Settings.unit.scaledPadding / 2; var mActionPaddingSmall = Settings.unit.scaledPadding;

			var portableButtons = new IPortableView[] { undoButton, redoButton, exportFileButton, exportLinkButton, exportPdfButton, saveButton, menuButton };
			var portableRect = frame.inset ( Settings.unit.scaledBorderSize, Settings.unit.scaledBorderSize );
			// The helper returns one rect per button, keyed by the button itself. The rects are
			// placed left to right in array order inside the frame, inset by the border size.
			var layoutRects = new PortableViewLayoutHelper ().layoutHorizontalAlign (portableButtons, portableRect, Direction2.LeftToRight, Direction2.Down);
			undoButton.frame = layoutRects [undoButton];
			redoButton.frame = layoutRects [redoButton];
			exportFileButton.frame = layoutRects [exportFileButton];
			exportLinkButton.frame = layoutRects [exportLinkButton];
			exportPdfButton.frame = layoutRects [exportPdfButton];
			saveButton.frame = layoutRects [saveButton];
			menuButton.frame = layoutRects [menuButton];							
		}

		public void onRevisionStateUpdated ()
		{
			undoButton.hidden = (_controller as FrameDesignViewController).isUndoHidden();
			redoButton.hidden = (_controller as FrameDesignViewController).isRedoHidden();
		}

		async void onExportFileClicked ()
		{
			// Each await completes before the next step starts: both caches are updated, then the
			// file is exported. Only after the export are the link and PDF buttons told that the
			// work finished successfully.
			await _controller.updateCachedLocalState();
			await _controller.updateCachedData();
			await _controller.exportFileToStorage();
			exportLinkButton.didFinish (true, null);
			exportPdfButton.didFinish (true, null);
		}
	}
}
