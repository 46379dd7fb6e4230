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

namespace ixsavo.view.design.editor
{
    internal class ToolPanel : PortableGroupView
    {
        CrossSectionsView selectSectionPanel;
        MaterialLibraryView materialLibraryView;
        SettingsView settingsView;

        user_context _userContext;
        public user_context userContext { set {} }

        BeamDesignViewController _designViewController;
        public BeamDesignViewController designViewController { set {} }

        IPortableView maybeSelectedView;

        bool sectionLibraryInvalidated;
        bool materialLibraryInvalidated;

        bool settingsViewPendingReload;

        theme theme { get; }

        Action _closeToolPanel;
        public Action closeToolPanel { set {} }

        public override void create () {}

        public override void style () {}

        public override void wireEvents () {}
        public override void unwireEvents () {}

        public override void LayoutSubviews () {}

        void setHiddenFlags () {}

        public void displayCrossSectionSelectPanel () {}

        public void displayMaterialSelectPanel () {}

        public void displaySettingsPanel () {}

        public void onDocumentReloaded () {}

        public void materialAndCrossSectionReceiveProps ()
        {
        }

        void updateSettingsView () {}

        void invalidateMaterialLibrary () {}
        void invalidateSectionLibrary () {}

        public void invalidateDatabaseViews ()
        {
        }

        void onCloseRequested () {}
        void onMaterialLibraryChanged () {}
        void onSectionLibraryChanged () {}
        void onDesignMethodChanged (string value) {}
        void onUnitsChanged (LightweightUserUnitsFacade units) {}
        void onNotationChanged (number_display_formatting notation) {}
        void onFlippedChanged (bool flipped) {}
        void onSettingsStateChanged (string[] newState) {}
        void onMaterialSelected (material_list_view_row row) {}
        void onShapeSelected (ShapeInfo shape, int rotation) {}
        void onCellRendered (PortableCellView cell, string renderHint) {}
    }
}
