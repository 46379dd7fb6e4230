/*
 * load_group names a load and its category. load_case_term pairs such a group with a gamma and a
 * psi factor. All properties are set-only; the constructor sets all three term fields at once.
 */
using aldador;
using aldador.eurocode;

namespace aldador.eurocode {
  public struct load_group {
    string _loadId;
    string _category;

    public string loadId {
      set => _loadId = value;
    }

    public string category {
      set => _category = value;
    }
  }
}

namespace aldador {
  public struct load_case_term {
    double _gamma;
    double _psi;
    load_group _loadGroup;

    public double gamma {
      set => _gamma = value;
    }

    public double psi {
      set => _psi = value;
    }

    public load_group loadGroup {
      set => _loadGroup = value;
    }

    /// <summary>
    /// The group is copied in by value, so later changes to the caller's load_group do not reach
    /// this term.
    /// </summary>
    public load_case_term(double gamma, double psi, load_group loadGroup)
    {
      _gamma     = gamma;
      _psi       = psi;
      _loadGroup = loadGroup;
    }
  }
}
