using ixtaro.frame.model;
using aldador.eurocode;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ixsavo.model.design.loads;

namespace aldador;

static class EULoadCombinations
{
  /// <summary>The EN 1990 ultimate and characteristic combinations of the loads, with the factors of Tables A1.1 and A1.2(B).</summary>
  public static load_combination[] combinations(ILoad[] loads)
  {
    var psi = ActionCombinationFactorsTable.buildings;
    // All ultimate combinations come first, then all characteristic ones, in one array.
    return Uls.combinations(loads, new ActionDesignValues(), psi).Concat(Sls.combinations(loads, psi)).ToArray();
  }

  /// <summary>
  /// One combination for each factor of the permanent actions (dead loads, and loads without a category) and each
  /// variable category leading (or the permanent actions alone): the leading one with γQ, the others with γQ and their ψ0.
  /// </summary>
  internal static load_combination[] of(ILoad[] loads, ActionCombinationFactorsTable factors, LimitStateType type, double[] gammaG, double gammaQ)
  {
    // A category that symbol maps to D counts as permanent: dead, null, and any unlisted category.
    var permanent = loads.Where(l => LoadCombinations.symbol(l.category) == "D").ToArray();
    // Grouped case-insensitively, so "Snow" and "snow" form one group. The lowercase key becomes
    // both the name's label and leadingId.
    var variable = loads.Except(permanent).GroupBy(l => l.category.ToLowerInvariant()).ToArray();
    // A category missing from the table accompanies with factor 1, that is, at full γQ.
    double psi0(string category) => factors.data.TryGetValue(category, out var f) ? f.combinationPsi1 : 1;
    // Rounds to 4 decimals with the invariant culture, so 1.5 × 0.7 prints "1.05" and never
    // carries float noise or a comma.
    string factor(double f) => System.Math.Round(f, 4).ToString(CultureInfo.InvariantCulture);
    // Gives gammaG.Length × categories combinations, e.g. 2 × 3 = 6. With no variable loads, a
    // single null leader gives one combination per γG.
    return gammaG.SelectMany(gG => (variable.Length == 0 ? new string[] { null } : variable.Select(g => g.Key)).Select(leading => new load_combination
    {
      key = (string.Join(" + ", variable.Select(g => $"{factor(gammaQ * (g.Key == leading ? 1 : psi0(g.Key)))}Q({g.Key})").Prepend($"{factor(gG)}G")), type),
      leadingId = leading,
      terms = permanent.Select(l => new load_case_term { load = (l.id, default), gamma = gG })
        .Concat(variable.SelectMany(g => g.Select(l => new load_case_term { load = (l.id, default), gamma = gammaQ, psi = g.Key == leading ? null : psi0(g.Key) })))
        .ToArray(),
    })).ToArray();
  }
}

static class LoadCombinations
{
  /// <summary>The ASCE 7 symbol of a load's category: L, Lr, S, R, W, E, and D for dead loads and those without one.</summary>
  /// <summary>The load categories, in the order a load's cell offers them (a load with none counts as dead).</summary>
  public static readonly string[] categories = { "dead", "live", "roof live", "snow", "rain", "wind", "seismic" };

  /// <summary>
  /// Matching ignores case. Null and any unlisted category map to D, so a misspelt category is
  /// treated as dead.
  /// </summary>
  public static string symbol(string category) => category?.ToLowerInvariant() switch
  {
    "live" => "L", "roof live" => "Lr", "snow" => "S", "rain" => "R", "wind" => "W", "seismic" => "E", _ => "D",
  };

  /// <summary>
  /// The combinations of formulas like "1.2D + 1.6(Lr|S|R) + (L|0.5W)" for the loads: a term takes the loads of its
  /// category with its factor, one combination for each choice among the alternatives the loads have; terms without
  /// loads drop out, and so does a combination that repeats an earlier one.
  /// </summary>
  public static load_combination[] of(string[] formulas, LimitStateType type, ILoad[] loads)
  {
    // Indexing a missing symbol yields an empty sequence, and Contains tells whether any load has
    // the symbol.
    var bySymbol = loads.ToLookup(l => symbol(l.category));
    var combinations = new List<load_combination>();
    foreach (var formula in formulas)
    {
      // Starts from one empty choice so the first term's alternatives multiply into it. If no term
      // has loads, only the empty choice remains and it adds nothing.
      IEnumerable<(double factor, string symbol, string text)[]> choices = new[] { new (double, string, string)[0] };
      foreach (var term in formula.Split(" + "))
      {
        // Keeps only the alternatives that have loads. A term left with none does not change the
        // choices, so it drops out.
        var present = alternatives(term).Where(a => bySymbol.Contains(a.symbol)).ToArray();
        // Takes the cross product of the choices. "1.2D + 1.6(Lr|S|R) + (L|0.5W)" with D, S, R, L
        // and W loads gives 1 × 2 × 2 = 4 choices.
        if (present.Length > 0) choices = choices.SelectMany(c => present.Select(a => c.Append(a).ToArray())).ToArray();
      }
      foreach (var choice in choices)
      {
        // Every load of the chosen symbol gets that alternative's factor.
        var terms = choice.SelectMany(a => bySymbol[a.symbol].Select(l => new load_case_term { load = (l.id, default), gamma = a.factor })).ToArray();
        // Skips a choice whose terms all appear, by load_case_term equality, in an earlier
        // combination of the same size from this call. With only dead loads, "1.2D" from a later
        // formula is dropped.
        if (terms.Length > 0 && !combinations.Any(c => c.terms.Length == terms.Length && terms.All(t => c.terms.Contains(t))))
          combinations.Add(new load_combination { key = (string.Join(" + ", choice.Select(a => a.text)), type), terms = terms });
      }
    }
    return combinations.ToArray();
  }

  static IEnumerable<(double factor, string symbol, string text)> alternatives(string term)
  {
    // An empty number means a factor of 1.
    double number(Group g) => g.Length > 0 ? double.Parse(g.Value, CultureInfo.InvariantCulture) : 1;
    // "1.6(Lr|S|R)" gives an outer factor of 1.6 and alternatives Lr, S and R. "(L|0.5W)" gives an
    // outer factor of 1; a bare "D" is its own single alternative.
    var group = Regex.Match(term, @"^([\d.]*)\((.+)\)$");
    var outer = group.Success ? number(group.Groups[1]) : 1;
    return (group.Success ? group.Groups[2].Value.Split('|') : new[] { term }).Select(alternative =>
    {
      var m = Regex.Match(alternative, @"^([\d.]*)(\w+)$");
      // Outer and inner factors multiply: in "0.75(Lr|0.5S)", S gets 0.375.
      var factor = outer * number(m.Groups[1]);
      // A factor of 1 is left out of the text, giving "L" rather than "1L".
      return (factor, m.Groups[2].Value, (factor == 1 ? "" : System.Math.Round(factor, 4).ToString(CultureInfo.InvariantCulture)) + m.Groups[2].Value);
    });
  }
}
