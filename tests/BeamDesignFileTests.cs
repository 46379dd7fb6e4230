using System.Collections.Generic;
using System.Linq;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixtaro.numerics;
using Newtonsoft.Json;
using Xunit;

public class BeamDesignFileTests
{
    static value_with_units v(double value, unit_info units) => value_with_units.fromDouble(value, units);

    [Fact]
    public void a_beam_design_file_read_back_keeps_its_loads_supports_section_and_limits()
    {
        // One unit key serves every value here. The test checks only that the values come back as
        // written.
        var kipFoot = MomentUnits.KipFoot.key;
        var design = new BeamAnalysisFile {
            id = "beam-1", revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Roof beam",
            beamLength = v(20, kipFoot),
            pointLoads = new HashSet<LoadModel> {
                new LoadModel { id = "P1", type = LoadType.Force, category = "live", position = v(5, kipFoot), magnitude = v(-3, kipFoot), angle = v(0.5, kipFoot) },
            },
            distributedLoads = new HashSet<LoadModelEx> {
                new LoadModelEx { id = "W1", type = LoadType.Distributed, position1 = v(0, kipFoot), magnitude1 = v(-1, kipFoot), position2 = v(20, kipFoot), magnitude2 = v(-2, kipFoot) },
            },
            supports = new HashSet<ConstraintModel> {
                new ConstraintModel { id = "A", type = "pinned", position = v(0, kipFoot) },
                new ConstraintModel { id = "B", type = "spring", position = v(20, kipFoot), springConstantY = v(100, kipFoot) },
            },
            crossSection = new geometry_model { renderHint = "ibeam", area = v(10, kipFoot), reference = new cross_section_reference { designationId = "W12X26", rotation = 90 } },
            limits = new limits_model { deflectionLimitDenominator = 360, kx = 1 },
            applyBeamWeight = true,
        };

        // Writes the design through PersistedModel's asFile, then reads it back with Json.NET.
        var read = JsonConvert.DeserializeObject<BeamAnalysisFile>(((PersistedModel)design).asFile());

        Assert.Equal("Roof beam", read.title);
        Assert.Equal(20, read.beamLength.Value.value);
        // These sets hold one element each, so order cannot matter. Supports hold two and are
        // sorted by id first.
        Assert.Equal(design.pointLoads, read.pointLoads);
        Assert.Equal(design.distributedLoads, read.distributedLoads);
        Assert.Equal(design.supports.OrderBy(s => s.id), read.supports.OrderBy(s => s.id));
        Assert.Equal(100, read.supports.Single(s => s.id == "B").springConstantY.Value.value);
        // reference is nullable, hence .Value.
        Assert.Equal("W12X26", read.crossSection.reference.Value.designationId);
        Assert.Equal(90, read.crossSection.reference.Value.rotation);
        Assert.Equal(360, read.limits.deflectionLimitDenominator);
        Assert.True(read.applyBeamWeight);
    }
}
