/*
 * Declares an internal static class with no members, so it offers nothing to call.
 */
using ixtaro.numerics;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ixtaro.frame.model;
using frame.model.solver;
using nv = ixtaro.numerics.NumericValue;
using vector = ixtaro.numerics.NumericVector;

namespace ixtaro.frame.solver;

[SuppressMessage("ReSharper", "ParameterTypeCanBeEnumerable.Local")]
[SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "<--OK>")]
internal static class solver_output_builder
{
}
