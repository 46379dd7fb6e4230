using frame.ios.userstandard;
using aldador;
using ixtaro.frame.model;
using ixtaro.numerics;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using ixsavo.model.design.loads;

namespace aldador;

/// <summary>
/// Each formula is read by LoadCombinations.of: " + " separates terms, "(a|b)" lists alternatives,
/// and a leading number is the factor.
/// </summary>
static class USAllowableStressDesign
{
  /// <summary>ASCE 7-16 2.4.1, basic combinations for allowable stress design.</summary>
  public static readonly string[] combinations =
  {
    "D", "D + L", "D + (Lr|S|R)", "D + 0.75L + 0.75(Lr|S|R)", "D + 0.6W", "D + 0.75L + 0.45W + 0.75(Lr|S|R)", "0.6D + 0.6W",
    "D + 0.7E", "D + 0.75L + 0.525E + 0.75S", "0.6D + 0.7E",
  };
}

static class USStrengthDesign
{
  /// <summary>ASCE 7-16 2.3.1, basic combinations for strength design.</summary>
  public static readonly string[] combinations =
  {
    "1.4D", "1.2D + 1.6L + 0.5(Lr|S|R)", "1.2D + 1.6(Lr|S|R) + (L|0.5W)", "1.2D + W + L + 0.5(Lr|S|R)", "0.9D + W",
    "1.2D + E + L + 0.2S", "0.9D + E",
  };
}

record load_combination
{
  /// <summary>
  /// Pairs the name with the limit state, so one formula under two limit states gives two different
  /// keys.
  /// </summary>
  public (string, LimitStateType) key { get; init; }
  public double? fireExposureTimeMinutes { get; init; }
  /// <summary>
  /// May be null; EnumerateLoads treats a null array as no terms.
  /// </summary>
  public load_case_term[] terms { get; init; }
  /// <summary>
  /// The lowercase category leading the combination, or null when it holds only permanent actions.
  /// </summary>
  public string leadingId { get; init; }

  /// <summary>The combination's name (as "1.2D + 1.6L").</summary>
  public string id => key.Item1;

  /// <summary>The loads the combination's terms name, then the reactions they give.</summary>
  public IEnumerable<LoadModel> EnumerateLoads(IEnumerable<LoadModel> loads, IEnumerable<LoadModel> reactions) =>
    loads.Where(l => (terms ?? []).Any(t => t.load.load_id == l.id)).Concat(reactions);
}
