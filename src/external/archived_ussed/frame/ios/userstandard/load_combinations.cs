using frame.ios.userstandard;
using aldador;
using ixtaro.frame.model;
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace aldador;

static class USAllowableStressDesign
{
}

static class USStrengthDesign
{
}

record load_combination
{
  public (string, LimitStateType) key { get; init; }
  public double? fireExposureTimeMinutes { get; init; }
  public load_case_term[] terms { get; init; }
  public string leadingId { get; init; }
}
