/*
 * A static class in the cross-section library namespace.
 */
using System.Runtime.CompilerServices;
using beamer.model.db;
using beamer.model.shape;
using ixsavo.model.crosssections;

namespace ixsavo.view.crosssections.library
{
    static class SectionLibrarySearch
    {
    }
}
