/*
 * Loads the material table synchronously: init builds the built-in table first, then the custom
 * materials are prepended, so they come first in First lookups.
 */
using System.Runtime.CompilerServices;
using beamer.definitions;
using beamer.material;
using beamer.model;
using beamer.model.app;
using beamer.model.db;
using beamer.model.material;

namespace beamer.material
{
    static class MaterialService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void loadSync()
        {
            MaterialInfoDatabase.init(isPlus: false);
            MaterialInfoDatabase.add(database.CustomMaterials.list);
        }
    }
}
