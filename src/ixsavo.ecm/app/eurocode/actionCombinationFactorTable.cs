/*
 * Keeps three combination factors per load category. ActionCombinationFactorsTable maps a category
 * string to an ActionCombinationFactors. buildings builds a fresh table on every read, so a caller
 * may change its copy without affecting others. Keys match case-sensitively, and reading a missing
 * key through the indexer throws.
 */
using System.Collections.Generic;
using YamlDotNet.Serialization;
using aldador.eurocode;

namespace aldador.eurocode
{
 public sealed class ActionCombinationFactors
 {
  double _combinationPsi1;
  double _frequentPsi2;
  double _quasiPermanentPsi3;

  /// <summary>
  /// Only combinationPsi1 has a getter; the other two factors can be set but not read through the
  /// class.
  /// </summary>
  public double combinationPsi1
  {
            get => _combinationPsi1;
            set => _combinationPsi1 = value;
        }

   public double frequentPsi2
   {
            set => _frequentPsi2 = value;
        }

   public double quasiPermanentPsi3
   {
            set => _quasiPermanentPsi3 = value;
        }
  }

 public class ActionCombinationFactorsTable
 {
  /// <summary>
  /// A public field that is null until assigned; buildings fills it with four categories.
  /// </summary>
  public Dictionary<string, aldador.eurocode.ActionCombinationFactors> data;

  /// <summary>EN 1990 Table A1.1 (buildings) by load category: imposed loads of categories A/B, roofs (H), snow (sites up to 1000 m), wind.</summary>
  public static ActionCombinationFactorsTable buildings => new()
  {
   data = new()
   {
    ["live"] = new() { combinationPsi1 = 0.7, frequentPsi2 = 0.5, quasiPermanentPsi3 = 0.3 },
    ["roof live"] = new() { combinationPsi1 = 0, frequentPsi2 = 0, quasiPermanentPsi3 = 0 },
    ["snow"] = new() { combinationPsi1 = 0.5, frequentPsi2 = 0.2, quasiPermanentPsi3 = 0 },
    ["wind"] = new() { combinationPsi1 = 0.6, frequentPsi2 = 0.2, quasiPermanentPsi3 = 0 },
   },
  };
 }
}
