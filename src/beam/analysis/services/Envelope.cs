using ixtaro.numerics;
using numbers;
using ixsavo.model.calculation;
using ixsavo.model.plots;

namespace ixsavo.analysis
{
    internal static class Envelope
    {
    }
}
