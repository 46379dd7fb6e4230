/*
 * Declares a class whose only member is a constructor kept out of inlining, with an empty body.
 */
using System.Runtime.CompilerServices;
using jalrofen.app;
using frame.api;
using frame.model.@project.persisted;
using frame.controller;
using model.project.serializers;
using ixsavo.model.file;

namespace ixsavo.view.client
{
    class BeamDesignExportClient
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BeamDesignExportClient()
        {
        }
    }
}
