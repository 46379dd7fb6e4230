/*
 * Keeps one process-wide PersistenceService in a static field that any caller can read or replace;
 * it is null until first assigned.
 */
using System.Runtime.CompilerServices;
using ixsavo.model;
using jalrofen.app;
using jalrofen.apps.persistence;

namespace jalrofen.apps.persistence {
    static class PersistenceServiceInstance {
        private static PersistenceService current_instance;
        public static PersistenceService current {
            get => current_instance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => current_instance = value;
        }
    }
}
