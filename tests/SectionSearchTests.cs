using beamer.db;
using Foundation;
using Xunit;

public class SectionSearchTests
{
    static SectionSearchService loaded()
    {
        var services = new DataServices();
        services.wireUp();
        var search = new SectionSearchService { dataServices = services };
        // The bundled table is loaded synchronously, so results exist before the first search.
        search.loadSync(new[] { NSBundle.MainBundle.PathForResource("SectionRecords", "csv") });
        return search;
    }

    [Fact]
    public void SearchFindsAShapeByItsDesignationWithItsTableProperties()
    {
        var search = loaded();
        // A lower-case query still finds the upper-case designation.
        var found = search.search("w14x22");

        var shape = Assert.Single(found);
        Assert.Equal("W14X22", shape.designationId);
        Assert.Equal("i_beam", shape.calculation_type);
        // The table's 199 in⁴ is kept in m⁴, which is 199 × 0.0254⁴.
        Assert.Equal(199 * 0.0254 * 0.0254 * 0.0254 * 0.0254, shape.Ix.ValueInDefaultUnits, 12);
        Assert.Equal(13.7 * 0.0254, shape.h, 9);
        Assert.Equal((0, 1), shape.iDirections);
    }

    [Fact]
    public void SearchKeepsTheCategoryAndSortsByAColumn()
    {
        var search = loaded();
        // "W1" matches W10 through W18. With increasing false, the deepest section comes first.
        var byDepth = search.search("W1", "W", "depth", increasing: false);

        Assert.Equal(new[] { "W18X35", "W16X26", "W14X22", "W12X26", "W10X33" }, System.Array.ConvertAll(byDepth, s => s.designationId));
        // The same query in category L finds nothing, so the category filters the text match.
        Assert.Empty(search.search("W1", "L"));
    }
}
