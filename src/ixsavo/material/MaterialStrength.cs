/*
 * Declares the static MaterialStrength class, which has no members. It imports IBeamCrossSection
 * under the alias AssemblyUnit.
 */
using System.Runtime.CompilerServices;


using beamer.model.crosssection;
using beamer.model.material;

using ixsavo.data;
using ixsavo.model.material;
using ixsavo.model.shape;

using AssemblyUnit = beamer.model.crosssection.IBeamCrossSection;

namespace ixsavo.material
{
    static class MaterialStrength
    {
    }
}
