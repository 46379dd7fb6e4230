/*
 * Declares an internal class whose only member is an empty public constructor, so instances hold
 * no state.
 */
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.core;
using jalrofen.core.semver;
using jalrofen.model.beamer;

namespace jalrofen.beamer {
    internal class SectionDbGravyService {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionDbGravyService() {
        }
    }
}
