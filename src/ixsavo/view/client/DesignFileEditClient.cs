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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setCrossSectionFromTemplate(user_context userContext, (string id, string revision) designId, string renderHint)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setMaterial(user_context userContext, (string id, string revision) designId, material_db_record material)
        {
        }
    }
}
