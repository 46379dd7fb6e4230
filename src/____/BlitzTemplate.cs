/*
 * Declares an empty internal static class in its own namespace; it has no members.
 */
using System.Runtime.CompilerServices;
using jalrofen.common_unit;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.layouting;
using jalrofen.model;
using jalrofen.model.config;
using jalrofen.rx;
using jalrofen.text;
using jalrofen.vectors;

namespace jalrofen.____ {
    internal static class ___ {
    }
}
