/*
 * Stacks three panels in one rectangle below a shared 44-point toolbar: the palette, the selected
 * member's embedded beam design and the settings. Only the panel held in selectedView is shown.
 * The frame controller feeds the beam panel through the two receiveProps overloads; a beam id
 * selects the beam panel, and no id selects the palette. Edits accepted by the beam panel's undo
 * history are written back to the frame through onMemberBeamEdited. userContext and
 * frameDesignViewController must be set before create, which builds the panels from them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using CoreGraphics;
using UIKit;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.invalidatable;
using jalrofen.core.ioc;
using jalrofen.core.loadable;
using jalrofen.core.stock;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.provider;
using jalrofen.view.widgets;
using jalrofen.vectors;
using jalrofen.view.stock;
using ixsavo.view.design.editor;
using ixsavo.view.settings;
using ixsavo.model.design;
using frame.view.editor.controller;
using frame.model.file;

#nullable enable

namespace frame.view.editor.view {

    class FrameToolPanel : PortableGroupView {
        public TemplateBeamView palettePanel = null!;

        public EmbeddedBeamDesignView beamDesignViewPanel = null!;

        SettingsView settingsView = null!;

        user_context _userContext = null!;
        FrameDesignViewController _frameDesignViewController = null!;

        theme theme => _userContext.theme;

        public user_context userContext {
            set {
                _userContext = value;
            }
        }

        public FrameDesignViewController? frameDesignViewController {
            set => _frameDesignViewController = value!;
        }

        // The currently displaying 'Panel View',
        // any one of the palette (palettePanel), or beam design (beamDesignView).
        IPortableView? selectedView;

        /// <summary>
        /// Used as a set of invalidated panels. Values are always null, and TryAdd ignores a panel
        /// that is already present.
        /// </summary>
        ConcurrentDictionary<IPortableView, Object /* null */> invalidatedPanels = new ConcurrentDictionary<IPortableView, Object>();

        public Action onCloseSettings
        {
            set => _onCloseSettings = value;
        }

        Action _onCloseSettings = null!;

        public override void create() {
            // the palette of the beam new members take, the selected member's beam design and the settings, one shown at a time
            palettePanel ??= new TemplateBeamView(_frameDesignViewController.inputFocusController) { userContext = _userContext };
            beamDesignViewPanel ??= new EmbeddedBeamDesignView(_frameDesignViewController.inputFocusController) { userContext = _userContext };
            settingsView ??= new SettingsView { userContext = _userContext };

            AddSubview(palettePanel);
            AddSubview(beamDesignViewPanel);
            AddSubview(settingsView);

            // Reads the user's "app" config, supplying a new config_data when none exists. Its
            // units and notation seed the settings panel.
            var ufs = _userContext.getOrSet("app", () => new config_data(), true);

            var userUnits = ufs.settings.units;
            settingsView.units.units = userUnits;

            var palette_settings = ufs.notation;
            settingsView.formattingView.notation = palette_settings;
            settingsView.formattingView.onUpdateViewModel();

            // The beam panel's toolbar becomes the settings toolbar, the same one added below over
            // all panels.
            beamDesignViewPanel.panelTopToolbar = settingsView.topToolbar;
            // the member's beam design: each edit it accepts replaces the member's beam; expanded, it opens on its own screen
            beamDesignViewPanel.designController.undoHistoryController.onAcceptedUpdate += (_, _, _, _, _, _, _) => onMemberBeamEdited();
            beamDesignViewPanel.onExpandBeamEdit = () => _frameDesignViewController.interaction.startBeamEditActivity();

            // Closing runs _onCloseSettings without a null check, so onCloseSettings must be set
            // first.
            settingsView.topToolbar.closeRect.onClick = () => _onCloseSettings();
            // the bar the panels share stands over them, its Done closes the panel
            settingsView.topToolbar.withBackButtonText("Done").enableBackButton = true;
            // Added last, so it sits above the three panels.
            AddSubview(settingsView.topToolbar);
        }
        
        /// <summary>
        /// Before any display call, selectedView is null, so all three panels end up hidden.
        /// </summary>
        public override void style() {
            settingsView.topToolbar.style();
            palettePanel.style();
            beamDesignViewPanel.style();
            settingsView.style();

            palettePanel.Hidden = palettePanel != selectedView;
            beamDesignViewPanel.Hidden = beamDesignViewPanel != selectedView;
            settingsView.Hidden = settingsView != selectedView;
        }

        public override void wireEvents() {
            settingsView.topToolbar.wireEvents();
            palettePanel.wireEvents();
            beamDesignViewPanel.wireEvents();
            settingsView.wireEvents();
        }

        public override void unwireEvents() {
            settingsView.topToolbar.unwireEvents();
            palettePanel.unwireEvents();
            beamDesignViewPanel.unwireEvents();
            settingsView.unwireEvents();
        }

        public override void LayoutSubviews()
        {
            // Skips layout until create has built the panels.
            if (palettePanel  == null || beamDesignViewPanel == null || settingsView == null) {
                return;
            }
            rectangle r = Bounds;
            // The toolbar takes the top 44 points of Bounds and r becomes the rest. For example,
            // bounds 500 high leave 456 for each panel.
            settingsView.topToolbar.frame = r.cutTop(out r, 44);

            palettePanel.Frame = r;
            beamDesignViewPanel.Frame = r;
            settingsView.Frame = r;
        }

        public void layout(rectangle frame) => Frame = frame;

        void setHiddenFlags()
        {
            palettePanel.Hidden = palettePanel != selectedView;
            beamDesignViewPanel.Hidden = beamDesignViewPanel != selectedView;
            settingsView.Hidden = settingsView != selectedView;
        }

        /// <summary>
        /// With switchSelectedPanel false, the shown panel stays as it is. The palette is only
        /// marked invalid and a layout is requested.
        /// </summary>
        public void displayPalettePanel(bool switchSelectedPanel = true)
        {
            if (switchSelectedPanel) {
                selectedView = palettePanel;
                setHiddenFlags();
            } else {
                invalidate(palettePanel);
                SetNeedsLayout();
            }
        }
        public void displayBeamDesignViewPanel(bool switchSelectedPanel = true)
        {
            if (switchSelectedPanel) {
                selectedView = beamDesignViewPanel;
                setHiddenFlags();
            } else {
                invalidate(beamDesignViewPanel);  // just fill this
                SetNeedsLayout();
            }
        }
        public void displaySettingsPanel()
        {
            selectedView = settingsView;
            setHiddenFlags();
        }

        public void receiveProps(FrameViewModel frameModel)
        {
            beamDesignViewPanel.receiveProps(frameCollection: _frameDesignViewController.frameCollection!, frameModel: frameModel!);
        }

        /// <summary>
        /// The id reaches the beam panel first, then the panel switches, then applyProps rebuilds
        /// the beam design, so it sees the new id.
        /// </summary>
        public void receiveProps(string maybeBeamId)
        {
            beamDesignViewPanel.receiveProps(maybeBeamId);
            // a selected member shows its beam design; with none, the palette
            if (maybeBeamId != null) displayBeamDesignViewPanel(); else displayPalettePanel();
            beamDesignViewPanel.applyProps();
        }

        /// <summary>
        /// In draw mode with the palette showing, the beam panel is marked invalid, which also
        /// re-applies its props.
        /// </summary>
        public void onDrawMode()
        {
            if (selectedView == palettePanel) {
                invalidate(beamDesignViewPanel);
            }
        }

        public void onMoveMode()
        {
        }

        /// <summary>
        /// Shows the panel whose type matches the sender. FrameEditor and any other sender leave
        /// the selection alone.
        /// </summary>
        public override void onClearPortableFocus(FocusableView sender)
        {
            var picked = sender;

            switch (picked) {
                case TemplateBeamView _:
                    selectedView = palettePanel;
                    setHiddenFlags();
                    break;
                case EmbeddedBeamDesignView _:
                    selectedView = beamDesignViewPanel;
                    setHiddenFlags();
                    break;
                case SettingsView _:
                    selectedView = settingsView;
                    setHiddenFlags();
                    break;
                case FrameEditor:
                    // The editor itself isn't wired up to switching our panels'
                    // display, so ignore.
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Finds the section paired with the single selected beam by reference identity, not
        /// equality. It hands that section, with the beam panel's design, to the edit controller.
        /// </summary>
        void onMemberBeamEdited()
        {
            var model = _frameDesignViewController.model;
            var section = model.beams.FirstOrDefault(b => ReferenceEquals(b.Item1, model.singleSelectedBeam)).Item2;
            _frameDesignViewController.edit.onBeamModelChangedInBeamPanel(beamDesignViewPanel.designController.model.design, section);
        }

        /// <summary>
        /// Every invalidation re-applies the beam panel's props, whichever panel is named, before
        /// recording it.
        /// </summary>
        void invalidate(IPortableView view)
        {
            if (beamDesignViewPanel != null) {
                beamDesignViewPanel.applyProps(force: false);
            }

            invalidatedPanels.TryAdd(view, default);
        }

        void uninvalidate(IPortableView view)
        {
            // Removing a panel that is not present does nothing.
            invalidatedPanels.TryRemove(view, out _);
        }
    }
}
