/*
 * Three classes each hold an ActionCombinationFactorsTable through a set-only property. Their
 * parameterless constructors set nothing, so the table is null until a caller assigns one. The
 * instance then keeps a reference to that table rather than a copy.
 */
using frame.model.api;
using aldador;
using aldador.eurocode;

namespace aldador {
  public class LoadCombinationsGenerator {
    ActionCombinationFactorsTable _combinationFactors;

    public ActionCombinationFactorsTable combinationFactors {
      set => _combinationFactors = value;
    }

    public LoadCombinationsGenerator() { }
  }

  public class UlsLoadCombinations {
    ActionCombinationFactorsTable _combinationFactors;

    public ActionCombinationFactorsTable combinationFactors {
      set => _combinationFactors = value;
    }

    public UlsLoadCombinations() { }
  }

  public class SlsLoadCombinations {
    ActionCombinationFactorsTable _combinationFactors;

    public ActionCombinationFactorsTable combinationFactors {
      set => _combinationFactors = value;
    }

    public SlsLoadCombinations() { }
  }
}
