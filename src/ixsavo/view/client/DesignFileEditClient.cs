/*
 * Applies edits to the design open in the design screen. Each call finds that screen's controller
 * through editorOf, which returns it only when the shown design's id equals the given id; the
 * revision half of the pair is not compared. The call then hands a library shape with its
 * rotation, a section built from a template hint, or a material to that controller's edit
 * controller. When no design screen is shown, or another design is open, every call does nothing.
 */
using System.Runtime.CompilerServices;
using beamer.api;
using beamer.model.load;
using beamer.model.material;
using beamer.model.shape;
using frame.api;
using frame.controller;
using jalrofen.app;
using jalrofen.apps.persistence;
using model.project.design.edit;
using model.project.design.load;
using model.project.design.model.db;
using ixsavo.controller.beam;

namespace ixsavo.view.client
{
    static class DesignFileEditClient
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setCrossSection(user_context userContext, (string id, string revision) designId, ShapeInfo shape, int degreesClockwise)
        {
            // The null-conditional call turns this into a no-op when editorOf finds no matching
            // screen.
            editorOf(designId)?.editController.handleShapeSelectedFromLibrary(shape, degreesClockwise);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setCrossSectionFromTemplate(user_context userContext, (string id, string revision) designId, string renderHint)
        {
            // Both lookups must succeed: with no matching screen, or no section made from the
            // hint, nothing changes.
            if (editorOf(designId) is { } editor && beamer.crosssection.controller.CrossSectionModelFactory.create(renderHint) is { } section)
            {
                // The new section is initialised before it is handed on, with the editor's units
                // or default units when the editor has none.
                section.init(editor.userUnits ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults());
                editor.editController.handleCustomCrossSectionDimensions(null, section, 0, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setMaterial(user_context userContext, (string id, string revision) designId, material_db_record material)
        {
            editorOf(designId)?.editController.editSetMaterial(material);
        }

        /// <summary>The controller of the design screen showing the design of that id: its edits go through its history.</summary>
        static ixsavo.view.design.controller.BeamDesignViewController editorOf((string id, string revision) designId) =>
            jalrofen.view.NativeIosUIFramework.Current.getView<ixsavo.view.design.editor.DesignView>()?.controller is { } controller
                && (controller.model.design as ixsavo.model.design.BeamAnalysisFile)?.id == designId.id ? controller : null;
    }
}
