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

  public double combinationPsi1
  {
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
  public Dictionary<string, aldador.eurocode.ActionCombinationFactors> data;
 }
}
