/*
 * Runs the editor's top toolbar on top of a navigation toolbar. The share button (the base class's
 * settings button) sits at the far right; when export is enabled, the PDF, file and link buttons
 * sit to its left, then redo, undo and menu, while save follows the back button on the left and
 * the title fills the middle. Tapping share attaches the export buttons only while exportEnabled
 * is true, and turning export off detaches them. Button clicks go to the controller (undo, redo,
 * persist, link, PDF, file export) or to the onSettingsClicked callback, so both must be set
 * before the user can tap. onRevisionStateUpdated enables undo and redo from the controller's
 * history.
 */
namespace ixsavo.view.design.editor
{
    using System;
    using jalrofen.app;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.view;
    using ixsavo.view.components;
    using ixsavo.view.design.controller;
    using static jalrofen.vectors.Vectors;

    internal class DesignViewTopToolbar : SimpleNavigationTopToolbar
    {
        private BeamDesignViewController _controller;
        private user_context _user = null;
        private Action _onSettingsClicked = null;
        private ExportLinkButton exportLinkButton = null;
        private ExportPdfButton exportPdfButton = null;
        private ExportToFileButton exportFileButton = null;
        private RoundButtonUIViewEx undoButton;
        private RoundButtonUIViewEx redoButton;
        private RoundButtonUIViewEx menuButton;
        public RoundButtonUIViewEx saveButton;
        private bool _exportEnabled = false;

        public BeamDesignViewController controller
        {
            set
            {
                this._controller = value;
            }
        }

        public user_context user
        {
            set
            {
                this._user = value;
            }
        }

        public Action onSettingsClicked
        {
            set
            {
                this._onSettingsClicked = value;
            }
        }

        private theme blueTheme => color_theme.default_theme;

        /// <summary>The share button opens the export buttons; it is the navigation bar's right-hand button.</summary>
        private RoundButtonUIViewEx shareButton => this.settingsButton;

        /// <summary>
        /// Only a change from enabled to disabled detaches the export buttons. Enabling does not
        /// attach them; they appear only after the share button is tapped.
        /// </summary>
        public bool exportEnabled
        {
            set
            {
                bool wasEnabled = this._exportEnabled;
                this._exportEnabled = value;

                if (!value)
                {
                    if (wasEnabled)
                    {
                        this.removeExportButtons();
                    }
                }

                this.setNeedsLayout();
            }
        }

        /// <summary>
        /// DesignView reads columnWidth in its desktop layout and rowHeight in its mobile layout,
        /// so both are fixed at 70 here.
        /// </summary>
        public override void create()
        {
            base.create();
            this.rowHeight = 70;
            this.columnWidth = 70;
            this.removeExportButtons();
            this.createExportButtons();
            this.createLeftButtons();
            this.createRightButtons();
        }

        /// <summary>The save and share buttons, each as wide as its caption.</summary>
        private void createLeftButtons()
        {
            this.saveButton.caption = "Save";
            this.saveButton.Frame = new rectangle(0, 0, this.saveButton.idealWidth, this.saveButton.idealHeight);
            this.shareButton.caption = "Share";
            // The share button's columnWidth is what LayoutSubviews cuts from the right edge, so
            // it must match the caption's width.
            this.shareButton.columnWidth = this.shareButton.idealWidth;
        }

        /// <summary>The menu, undo and redo buttons, each as wide as its caption.</summary>
        private void createRightButtons()
        {
            this.menuButton.caption = "Settings";
            this.undoButton.caption = "Undo";
            this.redoButton.caption = "Redo";
            foreach (var button in new[] { this.menuButton, this.undoButton, this.redoButton })
            {
                button.Frame = new rectangle(0, 0, button.idealWidth, button.idealHeight);
            }
        }

        /// <summary>The PDF, file and link export buttons, shown once the share button is tapped.</summary>
        private void createExportButtons()
        {
            this.exportPdfButton.caption = "PDF";
            this.exportFileButton.caption = "File";
            this.exportLinkButton.caption = "Link";
            foreach (var button in new RoundButtonUIViewEx[] { this.exportPdfButton, this.exportFileButton, this.exportLinkButton })
            {
                button.Frame = new rectangle(0, 0, button.idealWidth, button.idealHeight);
            }
        }

        private void removeExportButtons()
        {
            this.exportPdfButton.Parent = null;
            this.exportFileButton.Parent = null;
            this.exportLinkButton.Parent = null;
            this.setNeedsLayout();
        }

        public override void style()
        {
            base.style();
            this.Background = theme.active_theme.borders(jalrofen.core.config.border_regions.left);

            this.saveButton.iconColor = this.blueTheme.themeColor.saturationAdjusted(1);
            this.saveButton.strokeColor = this.blueTheme.themeColor.saturationAdjusted(1);

            this.undoButton.iconColor = theme.active_theme.borders(jalrofen.core.config.border_regions.all).foreground;

            this.redoButton.iconColor = theme.active_theme.borders(jalrofen.core.config.border_regions.all).foreground;

            this.menuButton.iconColor = theme.active_theme.borders(jalrofen.core.config.border_regions.all).foreground;

            // On the next parent change, if the toolbar is attached and export is enabled, the
            // export buttons are measured again.
            this.once(APortableView.events.parent_changed, (a) =>
            {
                if (this.Parent != null)
                {
                    if (this._exportEnabled)
                    {
                        this.createExportButtons();
                    }
                }
            });

            this.undoButton.style();
            this.redoButton.style();
            this.saveButton.style();
            this.menuButton.style();
        }

        public override void wireEvents()
        {
            base.wireEvents();
            this.saveButton.wireEvents();
            this.undoButton.wireEvents();
            this.redoButton.wireEvents();
            this.menuButton.wireEvents();
            // Handlers are assigned rather than added, so wiring again replaces them instead of
            // stacking them.
            this.saveButton.onClick = this.onSaveClicked;
            this.menuButton.onClick = this.onMenuOpened;
            this.shareButton.onClick = this.exportButton_onSaveClicked;
            this.undoButton.onClick = (a) => this._controller.editUndo();
            this.redoButton.onClick = (a) => this._controller.editRedo();
            this.exportLinkButton.onShareLinkClick = (clickedView, shareTitle, serverCode) => this._controller.getPublicLink(serverCode, shareTitle, clickedView.native());
            this.exportPdfButton.onPdfClick = (clickedView, title, onFinish) => this._controller.generatePdf(title, onFinish, clickedView.native());
            this.exportFileButton.onExportToFile = (a) => this._controller.exportFileToStorage(a.nativeView);
        }

        public override void unwireEvents()
        {
            this.saveButton.unwireEvents();
            this.undoButton.unwireEvents();
            this.redoButton.unwireEvents();
            this.menuButton.unwireEvents();
            this.saveButton.onClick = this.menuButton.onClick = this.shareButton.onClick = this.undoButton.onClick = this.redoButton.onClick = null;
            this.exportFileButton.onExportToFile = null;
            base.unwireEvents();
        }

        /// <summary>
        /// Cuts button slots from the right edge: share (moved 5 left), the three export buttons
        /// when enabled, then redo, undo and menu. Save is cut from the left after the back button,
        /// and the title takes the rest. For example, a width of 600 with share 80 and redo, undo
        /// and menu at 60, 60 and 90 leaves 310 for save and the title.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            rectangle frame = this.Frame;

            var titleCenterpiece = this.centerpiece;
            var titleFrame = frame;
            var shareButtonFrame = frame.cutRight(out frame, this.shareButton.columnWidth);
            shareButtonFrame.origin.X -= 5;

            if (this._exportEnabled)
            {
                var exportPdfButtonFrame = this.exportPdfButton.Frame;
                var exportFileButtonFrame = this.exportFileButton.Frame;
                var exportLinkButtonFrame = this.exportLinkButton.Frame;
                this.exportPdfButton.Frame = frame.cutRight(out frame, exportPdfButtonFrame.width);
                this.exportFileButton.Frame = frame.cutRight(out frame, exportFileButtonFrame.width);
                this.exportLinkButton.Frame = frame.cutRight(out frame, exportLinkButtonFrame.width);
            }

            var redoButtonFrame = frame.cutRight(out frame, this.redoButton.Frame.width);
            var undoButtonFrame = frame.cutRight(out frame, this.undoButton.Frame.width);
            var menuButtonFrame = frame.cutRight(out frame, this.menuButton.Frame.width);

            if (this.backButton.Parent != null) frame.cutLeft(out frame, this.backButton.Frame.right); // the save button comes after the back button
            var saveButtonFrame = frame.cutLeft(out frame, this.saveButton.Frame.width);
            titleCenterpiece.frame = frame; // the title takes the middle, between the buttons

            this.shareButton.Frame = shareButtonFrame;

            this.undoButton.Frame = undoButtonFrame;
            this.redoButton.Frame = redoButtonFrame;
            this.menuButton.Frame = menuButtonFrame;
            // The save button sits 10 to the right of its slot.
            this.saveButton.Frame = saveButtonFrame.offsetBy(vectorize(10, 0));
        }

        /// <summary>
        /// Reads the controller's undo history, so the controller must be set before the first
        /// revision change.
        /// </summary>
        public void onRevisionStateUpdated()
        {
            this.undoButton.setEnabled(this._controller.undoHistoryController.canUndo);
            this.redoButton.setEnabled(this._controller.undoHistoryController.canRedo);
        }

        private void onMenuOpened(IPortableView a)
        {
            this._onSettingsClicked();
        }

        private void onSaveClicked(IPortableView a)
        {
            this._controller.viewModelController.persist();
        }

        /// <summary>
        /// Attaches the export buttons only while export is enabled; the layout request then places
        /// them to the left of share.
        /// </summary>
        private void exportButton_onSaveClicked(IPortableView a)
        {
            if (!this._exportEnabled) return;
            this.exportPdfButton.Parent = this;
            this.exportLinkButton.Parent = this;
            this.exportFileButton.Parent = this;
            this.setNeedsLayout();
        }

        private void onRichTextChanged(string code)
        {
        }
    }
}
