/*
 * Declares the static EquationPartitions class, which has no members.
 */
using beamer.model.material;

using ixtaro.numerics;

using ixsavo.data;
using ixsavo.model.element;

namespace ixsavo.equations
{
    static class EquationPartitions
    {
    }
}
