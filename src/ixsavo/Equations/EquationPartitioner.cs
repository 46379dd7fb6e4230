using System.Diagnostics.CodeAnalysis;

using beamer.model.core;
using beamer.model.material;

using ixtaro.numerics;

using ixsavo.data;
using ixsavo.model.equations;
using ixsavo.model.element;

namespace ixsavo.equations
{
    static class EquationPartitioner
    {
    }
}
