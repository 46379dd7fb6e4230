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
        Assert.Equal(37.5, results.full.flexure_bending_IS.value.Value / KipFoot, 6);
        Assert.Equal(79.3, results.full.flexure_bending_s.value.Value / KipFoot, 1);
        Assert.Equal(37.5 / 79.3, results.loadRatios.Flexure.Value, 2);
    }
}
