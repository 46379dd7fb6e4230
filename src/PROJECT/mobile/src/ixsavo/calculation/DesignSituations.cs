using beamer.model.cross_section;
using jalrofen.app;
using jalrofen.numerics;
using aldador;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.equations;
using System.Linq;
using ixtaro.numerics;

namespace ixsavo.calculation;

internal static class DesignSituations
{
    private static readonly bool enableSituations;

    /// <summary>The load combinations of a design method: ASCE 7 2.4.1 for ASD, 2.3.1 for LRFD (also named "US ASD", "US LRFD"), EN 1990 for EU; none for others.</summary>
    public static load_combination[] combinations(string designMethod, ILoad[] loads) => designMethod switch
    {
        "ASD" or "US ASD" => LoadCombinations.of(USAllowableStressDesign.combinations, LimitStateType.ultimate, loads),
        "LRFD" or "US LRFD" => LoadCombinations.of(USStrengthDesign.combinations, LimitStateType.ultimate, loads),
        "EU" => EULoadCombinations.combinations(loads),
        _ => [],
    };

    /// <summary>The setup under a combination: each of its loads times its factor (γ, and ψ when it accompanies), the others left out.</summary>
    public static minimal_beam_setup_model apply(minimal_beam_setup_model setup, load_combination combination)
    {
        // The factor is γ·ψ of the first term naming the load, with a missing γ or ψ counted as 1;
        // e.g. γ 1.2 and ψ 0.5 give 0.6. Null means the combination leaves the load out.
        double? factor(string id) => combination.terms.Where(t => t.load.load_id == id).Select(t => (double?)((t.gamma ?? 1) * (t.psi ?? 1))).FirstOrDefault();
        // Called only for loads that have a factor, so .Value always has one.
        value_with_units scaled(value_with_units v, string id) { v.value *= factor(id).Value; return v; }
        // Loads outside the combination are dropped, not set to zero.
        setup.pointLoads = (setup.pointLoads ?? []).Where(l => factor(l.id) != null).Select(l => l with { magnitude = scaled(l.magnitude, l.id) }).ToArray();
        setup.distributedLoads = (setup.distributedLoads ?? []).Where(l => factor(l.id) != null)
            .Select(l => l with { magnitude1 = scaled(l.magnitude1, l.id), magnitude2 = scaled(l.magnitude2, l.id) }).ToArray();
        return setup;
    }

    /// <summary>The setup under its live loads alone (without the beam's weight).</summary>
    public static minimal_beam_setup_model liveLoads(minimal_beam_setup_model setup)
    {
        // Only loads in the "live" category stay, and the flag is cleared so the beam weight is
        // not added back.
        setup.pointLoads = (setup.pointLoads ?? []).Where(l => l.category == "live").ToArray();
        setup.distributedLoads = (setup.distributedLoads ?? []).Where(l => l.category == "live").ToArray();
        setup.applyBeamWeight = false;
        return setup;
    }
}
