/*
 * Replaces a new model with the old instance when both return equal asFile results, so callers
 * keep using the existing object.
 */
using System.Runtime.CompilerServices;
using ixsavo.model;

namespace jalrofen.apps.persistence {
    static class PersistedModelUtils {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void reuseFile<T>(ref T newModel, in T oldModel)
        where T: PersistedModel {
            if (newModel.asFile() == oldModel.asFile())
                newModel = oldModel;
        }
    }
}
