using System.Collections.Generic;
using System.Linq;
using aldador;
using beamer.common.constants;
using beamer.db;
using Foundation;
using ixsavo.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixtaro.numerics;
using Xunit;

public class DesignChecksTests
{
    /// <summary>
    /// One kip-ft in N·m: 4448.22 N per kip × 0.3048 m per ft ≈ 1355.8 N·m.
    /// </summary>
    const double KipFoot = 4448.2216152605 * 0.3048;
    static value_with_units v(double x, unit_info_data u) => value_with_units.fromDouble(x, u.key);
    static value_with_units ft(double x) => v(x, LengthUnits.Foot);
    static LoadModelEx uniform(string id, string category, double kipsPerFoot) => new()
    {
        id = id, type = LoadType.Distributed, category = category, position1 = ft(0), position2 = ft(10),
        magnitude1 = v(kipsPerFoot, ForceDensityUnits.KipPerFoot), magnitude2 = v(kipsPerFoot, ForceDensityUnits.KipPerFoot),
    };

    /// W14X22 (A992) simply supported over 10 ft, braced only at its ends, under 0.5 kip/ft dead and 1.5 kip/ft live load:
    /// 1.2D + 1.6L governs (wu = 3 kip/ft, Mu = wu L²/8 = 37.5 kip-ft); Lp = 3.67 ft < Lb = 10 ft < Lr = 10.4 ft, so
    /// φMn = φ[Mp − (Mp − 0.7 Fy Sx)(Lb − Lp)/(Lr − Lp)] = 79.3 kip-ft (AISC F2-2, Cb = 1).
    [Fact]
    public void lrfd_flexure_of_a_w_shape_under_its_governing_combination()
    {
        var services = new DataServices();
        services.wireUp();
        var search = new SectionSearchService { dataServices = services };
        // The section table is loaded synchronously and made the shared instance. The flexure
        // check needs more of W14X22 than the design itself gives.
        search.loadSync(new[] { NSBundle.MainBundle.PathForResource("SectionRecords", "csv") });
        SectionSearchService.instance = search;
        var design = new BeamAnalysisFile
        {
            designMethod = "LRFD", beamLength = ft(10),
            material = new material_model { elasticModulus = v(29000, PressureUnits.Ksi), yieldStrength = v(50, PressureUnits.Ksi), minimumTensileStrength = v(65, PressureUnits.Ksi) },
            crossSection = new geometry_model { momentOfInertia = v(199, InertiaUnits.Inch), area = v(6.49, AreaUnits.Inch), reference = new cross_section_reference { designationId = "W14X22" } },
            distributedLoads = new HashSet<LoadModelEx> { uniform("D", "dead", -0.5), uniform("L", "live", -1.5) },
            supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = ft(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = ft(10) } },
        };

        var results = DesignCalculation.calculate(design, DesignCalculation.DEFAULT_GRID_SIZE);

        Assert.Equal(new[] { "1.4D", "1.2D + 1.6L", "1.2D + L", "0.9D" }, results.combination_results.Select(c => c.key.key.Item1));
        // Results come in N·m. Dividing by KipFoot gives 3 × 10² / 8 = 37.5 kip-ft.
        Assert.Equal(37.5, results.full.flexure_bending_IS.value.Value / KipFoot, 6);
        Assert.Equal(79.3, results.full.flexure_bending_s.value.Value / KipFoot, 1);
        // 37.5 / 79.3 ≈ 0.47.
        Assert.Equal(37.5 / 79.3, results.loadRatios.Flexure.Value, 2);
        var bending = 37.5 * KipFoot * (13.7 * 0.0254 / 2) / (199 * System.Math.Pow(0.0254, 4));
        Assert.Equal(1, results.max_stress_plots_v.Value.MaxFlexuralStress / bending, 6);
    }

    static ILoad load(string id, string category) => new LoadModel { id = id, category = category };

    [Fact]
    public void asd_combinations_take_each_roof_load_in_turn()
    {
        // Lr and S each lead one combination. They are never summed together except in the two
        // 0.75 combinations.
        var combinations = DesignSituations.combinations("ASD", [load("D", "dead"), load("L", "live"), load("Lr", "roof live"), load("S", "snow")]);

        Assert.Equal(new[] { "D", "D + L", "D + Lr", "D + S", "D + 0.75L + 0.75Lr", "D + 0.75L + 0.75S", "0.6D" }, combinations.Select(c => c.key.Item1));
    }

    /// EN 1990 (6.10) with Table A1.2(B): γG,sup = 1.35, γG,inf = 1.0, γQ = 1.5; ψ0 = 0.7 (imposed), 0.6 (wind); (6.14b) for SLS.
    [Fact]
    public void eurocode_combinations_lead_with_each_variable_load()
    {
        var combinations = DesignSituations.combinations("EU", [load("G", "dead"), load("Q", "live"), load("W", "wind")]);

        // The companion factor is ψ0 × γQ: 0.7 × 1.5 = 1.05 and 0.6 × 1.5 = 0.9. The last two
        // combinations are SLS, with γ = 1.
        Assert.Equal(new[] { "1.35G + 1.5Q(live) + 0.9Q(wind)", "1.35G + 1.05Q(live) + 1.5Q(wind)", "1G + 1.5Q(live) + 0.9Q(wind)", "1G + 1.05Q(live) + 1.5Q(wind)",
            "1G + 1Q(live) + 0.6Q(wind)", "1G + 0.7Q(live) + 1Q(wind)" }, combinations.Select(c => c.key.Item1));
        var windLeading = combinations[1].terms.ToDictionary(t => t.load.load_id);
        // The permanent load carries no ψ.
        Assert.Equal((1.35, null), (windLeading["G"].gamma.Value, windLeading["G"].psi));
        Assert.Equal((1.5, 0.7), (windLeading["Q"].gamma.Value, windLeading["Q"].psi.Value));
        Assert.Equal(LimitStateType.serviceability, combinations[4].key.Item2);
    }
}
