/*
 * Declares the static ExtremeFiberStress class, which has no members, with cross-section, material
 * and frame-beam imports.
 */
using System.Runtime.CompilerServices;


using beamer.model.crosssection;
using beamer.model.material;
using beamer.model.math;

using ixsavo.framebeam;


using static ixtaro.numerics.CountingNumber;

namespace ixsavo.material
{
    static class ExtremeFiberStress
    {
    }
}
