/*
 * A rasterized path as point arrays, plus an integer index mapping.
 */
using jalrofen.drawing;

namespace beamer.model.render
{
    internal struct rasterized_path
    {
        public point[] path { get; set; }
        public point[] legacyPath { get; set; }
        public int[] maybeIndexMapping { get; set; }
    }
}
