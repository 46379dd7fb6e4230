/*
 * Declares an empty static class that has no members and holds no state.
 */
using beamer.api;
using beamer.model.load;
using frame.model.db;
using frame.model.sync;
using jalrofen.app;
using model.project;
using ixsavo.model;
using ixsavo.model.file;
using System.Runtime.CompilerServices;

namespace ixsavo.view.client
{
    static class FrameRevisionUploadClient
    {
    }
}
