/*
 * A side panel that overlays three full-size views, the section library, the material library and
 * settings, and shows only the one held in maybeSelectedView. create loads the material data and
 * the section search service once, if they are not loaded yet, builds the panels and starts on the
 * section library. wireEvents turns picks into edits on the design controller's edit controller
 * and then closes the panel. Document reloads and database changes set flags, so a hidden panel
 * refreshes only when it is next shown. closeToolPanel must be set before any pick or back tap,
 * because onCloseRequested calls it directly.
 */
using jalrofen.app;
using jalrofen.config;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.utils;
using jalrofen.view;
using beamer.model.shape;
using ixsavo.view.crosssections;
using ixsavo.view.design.controller;
using ixsavo.view.design.shapeeditor;
using ixsavo.view.material;
using ixsavo.view.settings;
using System;
using ixsavo.model.design;
using ixsavo.view.design.controller.edit;

namespace ixsavo.view.design.editor
{
    internal class ToolPanel : PortableGroupView
    {
        CrossSectionsView selectSectionPanel;
        MaterialLibraryView materialLibraryView;
        SettingsView settingsView;

        user_context _userContext;
        public user_context userContext { set { _userContext = value; } }

        BeamDesignViewController _designViewController;
        public BeamDesignViewController designViewController { set { _designViewController = value; } }

        /// <summary>
        /// This is the single visible panel; setHiddenFlags hides the other two.
        /// </summary>
        IPortableView maybeSelectedView;

        /// <summary>
        /// These flags are set when the database lists change and cleared when that library is
        /// shown and refreshed.
        /// </summary>
        bool sectionLibraryInvalidated;
        bool materialLibraryInvalidated;

        /// <summary>
        /// This is set by a document reload and cleared by updateSettingsView.
        /// </summary>
        bool settingsViewPendingReload;

        theme theme => _userContext?.theme ?? theme.current;

        Action _closeToolPanel;
        public Action closeToolPanel { set { _closeToolPanel = value; } }

        public override void create ()
        {
            // the libraries list the databases' sections and materials, loaded on first use as the library screens do
            if (beamer.material.MaterialInfoDatabase.data == null) beamer.material.MaterialService.loadSync ();
            // The section search service is static: the first panel to run this wires up the data
            // services and loads the bundled SectionRecords.csv, and later panels reuse it.
            if (beamer.db.SectionSearchService.instance == null) {
                var services = new beamer.db.DataServices ();
                services.wireUp ();
                beamer.db.SectionSearchService.instance = new beamer.db.SectionSearchService { dataServices = services };
                beamer.db.SectionSearchService.instance.loadSync (new[] { Foundation.NSBundle.MainBundle.PathForResource ("SectionRecords", "csv") });
            }
            selectSectionPanel = new CrossSectionsView { userContext = _userContext, designViewController = _designViewController };
            materialLibraryView = new MaterialLibraryView { userContext = _userContext, embedded = true };
            settingsView = new SettingsView { userContext = _userContext };
            add (selectSectionPanel, materialLibraryView, settingsView);
            // The section library is the panel shown first.
            maybeSelectedView = selectSectionPanel;
            setHiddenFlags ();
        }

        public override void style ()
        {
            Background = theme.bg2;
            selectSectionPanel.style ();
            materialLibraryView.style ();
            settingsView.style ();
            materialLibraryView.initializeView ();
            // The section panel starts with human-readable numbers and default units, not the
            // user's settings.
            selectSectionPanel.receivePropsAndRefreshView (number_display_formatting.humanReadable, LightweightUserUnitsFacade.createDefaults ());
        }

        public override void wireEvents ()
        {
            selectSectionPanel.wireEvents ();
            materialLibraryView.wireEvents ();
            settingsView.wireEvents ();
            selectSectionPanel.shapeSelected = onShapeSelected;
            selectSectionPanel.templateSelected = onTemplateSelected;
            materialLibraryView.onMaterialSelected = onMaterialSelected;
            materialLibraryView.toolbar.onGoBack = onCloseRequested;
            // These are events added with +=, so unwireEvents must remove them with -= to avoid
            // duplicate handlers when events are wired again.
            settingsView.OverrideCriteria += onDesignMethodChanged;
            settingsView.units.OnUnitsChanged += onUnitsChanged;
            settingsView.formattingView.onSettingsModified = onNotationChanged;
            // Each controller hook is assigned only if it exists, and its callback is replaced
            // with one that routes here.
            if (_designViewController?.rightPanelMaterialAndCrossSectionReceiveProps != null)
                _designViewController.rightPanelMaterialAndCrossSectionReceiveProps.callback = _ => materialAndCrossSectionReceiveProps ();
            if (_designViewController?.onDocumentReloaded != null)
                _designViewController.onDocumentReloaded.callback = _ => onDocumentReloaded ();
            if (_designViewController?.onDatabaseListsNeedRefresh != null)
                _designViewController.onDatabaseListsNeedRefresh.callback = _ => invalidateDatabaseViews ();
        }

        public override void unwireEvents ()
        {
            selectSectionPanel.unwireEvents ();
            materialLibraryView.unwireEvents ();
            settingsView.unwireEvents ();
            selectSectionPanel.shapeSelected = null;
            selectSectionPanel.templateSelected = null;
            materialLibraryView.onMaterialSelected = null;
            materialLibraryView.toolbar.onGoBack = null;
            settingsView.OverrideCriteria -= onDesignMethodChanged;
            settingsView.units.OnUnitsChanged -= onUnitsChanged;
            settingsView.formattingView.onSettingsModified = null;
        }

        public override void LayoutSubviews ()
        {
            // All three panels share the same bounds; setHiddenFlags decides which one shows.
            selectSectionPanel.frame = bounds;
            materialLibraryView.frame = bounds;
            settingsView.frame = bounds;
        }

        void setHiddenFlags ()
        {
            selectSectionPanel.hidden = selectSectionPanel != maybeSelectedView;
            materialLibraryView.hidden = materialLibraryView != maybeSelectedView;
            settingsView.hidden = settingsView != maybeSelectedView;
        }

        public void displayCrossSectionSelectPanel ()
        {
            maybeSelectedView = selectSectionPanel;
            // A stale library is refreshed once, on the first showing after it was invalidated.
            if (sectionLibraryInvalidated) {
                sectionLibraryInvalidated = false;
                selectSectionPanel.updateView ();
            }
            setHiddenFlags ();
        }

        public void displayMaterialSelectPanel ()
        {
            maybeSelectedView = materialLibraryView;
            if (materialLibraryInvalidated) {
                materialLibraryInvalidated = false;
                materialLibraryView.initializeView ();
            }
            setHiddenFlags ();
        }

        public void displaySettingsPanel ()
        {
            maybeSelectedView = settingsView;
            if (settingsViewPendingReload)
                updateSettingsView ();
            setHiddenFlags ();
        }

        public void onDocumentReloaded ()
        {
            // The pending flag is set even when settings is visible; updateSettingsView then
            // clears it at once. Otherwise the refresh waits for displaySettingsPanel.
            settingsViewPendingReload = true;
            if (maybeSelectedView == settingsView)
                updateSettingsView ();
            materialAndCrossSectionReceiveProps ();
        }

        /// <summary>The libraries show the design's material and section.</summary>
        public void materialAndCrossSectionReceiveProps ()
        {
            var design = _designViewController.model.design as BeamAnalysisFile;
            // With no design, or a design that is not a BeamAnalysisFile, the panels keep what
            // they showed before.
            if (design == null)
                return;
            // The material library gets the design's collection and id, plus the material
            // reference id. A missing material or reference passes null.
            materialLibraryView.receiveProps ((design.collection, design.id), design.material?.reference?.id);
            selectSectionPanel.receiveProps (design.crossSection?.reference?.designationId, design.crossSection?.renderHint);
            // Settings receives the design's method string exactly as stored.
            settingsView.designMethod = design.designMethod;
        }

        void updateSettingsView ()
        {
            settingsViewPendingReload = false;
            settingsView.formattingView.onUpdateViewModel ();
        }

        void invalidateMaterialLibrary ()
        {
            materialLibraryInvalidated = true;
            // A visible library refreshes immediately; a hidden one waits until it is shown.
            if (maybeSelectedView == materialLibraryView)
                displayMaterialSelectPanel ();
        }
        void invalidateSectionLibrary ()
        {
            sectionLibraryInvalidated = true;
            if (maybeSelectedView == selectSectionPanel)
                displayCrossSectionSelectPanel ();
        }

        public void invalidateDatabaseViews ()
        {
            invalidateMaterialLibrary ();
            invalidateSectionLibrary ();
        }

        void onCloseRequested () => _closeToolPanel ();
        void onMaterialLibraryChanged () => invalidateMaterialLibrary ();
        void onSectionLibraryChanged () => invalidateSectionLibrary ();
        /// <summary>A method chosen in the settings is the design's, by the method card's edit (which names AISC's LRFD "LSD").</summary>
        void onDesignMethodChanged (string value) => Limits.setDesignMethod (_designViewController, value switch { "US ASD" => "ASD", "US LRFD" => "LSD", _ => value });
        /// <summary>
        /// Unit, notation and moment changes are passed straight to the edit controller.
        /// </summary>
        void onUnitsChanged (LightweightUserUnitsFacade units) => _designViewController.editController.onUnitSettingsChanged (units);
        void onNotationChanged (number_display_formatting notation) => _designViewController.editController.onNotationSettingsChanged (notation);
        void onFlippedChanged (bool flipped) => _designViewController.editController.onMomentSettingsChanged (flipped);
        void onSettingsStateChanged (string[] newState) {}
        void onMaterialSelected (material_list_view_row row)
        {
            // The material is set first, then the panel closes. The same order holds for shapes
            // and templates below.
            _designViewController.editController.editSetMaterial (row.record);
            onCloseRequested ();
        }
        void onShapeSelected (ShapeInfo shape, int rotation)
        {
            // The library's rotation is passed through with the shape.
            _designViewController.editController.handleShapeSelectedFromLibrary (shape, rotation);
            onCloseRequested ();
        }
        /// <summary>A shape picked under New Section is the design's section, edited in the section editor.</summary>
        void onTemplateSelected (string renderHint)
        {
            var design = _designViewController.model.design as BeamAnalysisFile;
            // A design that is not a BeamAnalysisFile passes a null id and revision.
            ixsavo.view.client.DesignFileEditClient.setCrossSectionFromTemplate (_userContext, (design?.id, design?.revision), renderHint);
            onCloseRequested ();
        }
        void onCellRendered (PortableCellView cell, string renderHint) {}
    }
}
