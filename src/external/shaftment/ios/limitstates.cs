/*
 * Two value types, each holding three doubles that callers can only write. Each set-only property
 * stores into its private field, and a default instance has all three at zero.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;
using aldador;

namespace aldador.eurocode;

public struct combination_factors
{
  private double _combinationPsi0;
  private double _frequentPsi1;
  private double _quasiPermanentPsi2;

  public double combinationPsi0 { set => _combinationPsi0 = value; }
  public double frequentPsi1 { set => _frequentPsi1 = value; }
  public double quasiPermanentPsi2 { set => _quasiPermanentPsi2 = value; }
}

/// <summary>
/// Same pattern as the struct above, here for three gamma values.
/// </summary>
public struct design_values
{
  private double _gammaPermanentUnfavorable;
  private double _gammaPermanentFavorable;
  private double _gammaVariableUnfavorable;

  public double gammaPermanentUnfavorable { set => _gammaPermanentUnfavorable = value; }
  public double gammaPermanentFavorable { set => _gammaPermanentFavorable = value; }
  public double gammaVariableUnfavorable { set => _gammaVariableUnfavorable = value; }
}
