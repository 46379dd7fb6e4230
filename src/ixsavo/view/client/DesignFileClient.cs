/*
 * Exposes one static call taking a collection name, an id and the user's context; its body is
 * empty, so it returns at once and changes nothing.
 */
using JalrofenIxsavo;
using System.Runtime.CompilerServices;
using beamer.model.load;
using jalrofen.app;
using jalrofen.store.json;
using model.project;
using model.project.search;
using frame.api;
using frame.model.beam.load;
using frame.model.db;
using frame.model.sync;
using frame.controller;
using ixsavo.controller.beam;
using jalrofen.errors;
using ixsavo.api;

namespace ixsavo.view.client
{
    static class DesignFileClient
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void deleteFile(string collection, string id, user_context userContext)
        {
        }
    }
}
