using aldador.eurocode;
using System.Runtime.CompilerServices;
using ixsavo.model.design.loads;

namespace aldador;

/// <summary>
/// Both γG and γQ are 1, giving one combination per leading category.
/// </summary>
static class Sls
{
  /// <summary>EN 1990 (6.14b) characteristic combinations: G + Q1 + Σ ψ0,i Qi.</summary>
  public static load_combination[] combinations(ILoad[] loads, ActionCombinationFactorsTable factors) =>
    EULoadCombinations.of(loads, factors, LimitStateType.serviceability, new[] { 1.0 }, 1);
}

/// <summary>
/// The two γG values give each leading category an unfavourable combination followed by a
/// favourable one.
/// </summary>
static class Uls
{
  static design_values staticEquilibriumAndStructuralResistance { get; }

  /// <summary>
  /// EN 1990 (6.10) fundamental combinations: the permanent actions unfavourable (γG,sup) and favourable (γG,inf), the
  /// leading variable action with γQ, the accompanying ones with γQ ψ0.
  /// </summary>
  public static load_combination[] combinations(ILoad[] loads, ActionDesignValues gammas, ActionCombinationFactorsTable factors) =>
    EULoadCombinations.of(loads, factors, LimitStateType.ultimate, new[] { gammas.gammaPermanentUnfavorable, gammas.gammaPermanentFavorable }, gammas.gammaVariableUnfavorable);
}
