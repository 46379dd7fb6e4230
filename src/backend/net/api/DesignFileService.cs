/*
 * Declares DesignFileService, a static class in the API namespace with no members, importing
 * design, load, state and JSON namespaces.
 */
using beamer.model.material;
using beamer.model.shape;
using jalrofen.app;
using jalrofen.config;
using Newtonsoft.Json;
using ixsavo.config;
using ixsavo.model;
using ixsavo.model.analysis;
using ixsavo.model.design;
using ixsavo.model.design.events;
using ixsavo.model.design.loads;
using ixsavo.model.design.state;
using ixsavo.model.effects;
using ixsavo.model.reactions;

namespace ixsavo.api
{
    internal static class DesignFileService
    {
    }
}
