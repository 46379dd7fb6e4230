using beamer.material;
using Xunit;

public class MaterialDatabaseTests
{
    [Fact]
    public void LoadedDatabaseFindsA36AmongTheUsSteels()
    {
        // The database statics are read only after this load.
        MaterialService.loadSync();

        var a36 = MaterialInfoDatabase.A36;

        Assert.Equal("GR36", a36.name);
        // 36 ksi held as 36000.
        Assert.Equal(36000, a36.yield);
        Assert.Contains(MaterialInfoDatabase.data, m => m.name == "S355JR" && m.density == beamer.model.material.material_db_record.__default_steel_density_SI);
    }
}
