using System.Runtime.CompilerServices;

namespace beamer.crosssection
{
    /// <summary>
    /// A static class with no members, so nothing here can be called.
    /// </summary>
    static class InternalStressProfileMultipliers
    {
    }
}
