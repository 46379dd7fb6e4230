/*
 * Declares the static class DesignFileEditService in the API namespace, under a name different
 * from the file's; it has no members.
 */
using beamer.model.material;
using beamer.model.shape;
using jalrofen;
using jalrofen.app;
using jalrofen.drawing.primitives;
using jalrofen.drawing.shapes;
using static ixsavo.config.IxsavoConfigService;
using ixtaro.numerics.matrix;
using ixtaro.numerics.vector;
using ixsavo.dao;
using ixsavo.model.design;
using ixsavo.model.design.events.components;
using ixsavo.model.design.loads;
using ixsavo.model.design.state;

namespace ixsavo.api
{
    internal static class DesignFileEditService
    {
    }
}
