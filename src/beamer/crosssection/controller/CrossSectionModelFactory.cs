using System.Runtime.CompilerServices;
using beamer.model;
using beamer.model.db;
using beamer.model.material;
using beamer.model.shape;

namespace beamer.crosssection.controller
{
    /// <summary>
    /// This builds new cross-section models by render hint.
    /// </summary>
    static class CrossSectionModelFactory
    {
        /// <summary>The kinds of section the section editor takes, by render hint: a new section of the kind.</summary>
        static readonly System.Collections.Generic.Dictionary<string, System.Func<beamer.model.crosssection.CrossSectionModel>> kinds = new();

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CrossSectionModelFactory()
        {
            // Each factory is called once so its renderHint can be read. A later kind with the
            // same hint replaces the earlier one.
            foreach (var create in new System.Func<beamer.model.crosssection.CrossSectionModel>[] {
                () => new beamer.model.crosssection.RectangularSolidCrossSection(), () => new beamer.model.crosssection.RectangularPipeCrossSection(),
                () => new beamer.model.crosssection.RoundPipeCrossSection(), () => new beamer.model.crosssection.IBeamCrossSection(),
                () => new beamer.model.crosssection.CChannelCrossSection() })
                kinds[create().renderHint] = create;
        }

        /// <summary>
        /// This is a fresh array on each call, so callers may change it without touching the
        /// registry.
        /// </summary>
        public static string[] renderHints => System.Linq.Enumerable.ToArray(kinds.Keys);

        /// <summary>A new section of the kind of the render hint, its dimensions not set (null for other kinds).</summary>
        public static beamer.model.crosssection.CrossSectionModel create(string renderHint) => renderHint != null && kinds.TryGetValue(renderHint, out var create) ? create() : null;
    }
}
