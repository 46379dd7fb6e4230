using beamer.model.crosssection;
using ixtaro.numerics;
using Xunit;

public class CrossSectionPropertiesTests
{
    static value_with_units inches(double value) => value_with_units.fromDouble(value, LengthUnits.Inch.key);

    static IBeamCrossSection beam() => new IBeamCrossSection
    {
        totalHeight = inches(13.7),
        middleSectionThickness = inches(0.23),
        topSectionLength = inches(5),
        topSectionThickness = inches(0.335),
        bottomSectionLength = inches(5),
        bottomSectionThickness = inches(0.335),
    };

    [Fact]
    public void IBeamAreaAndStrongAxisInertiaFromItsDimensions()
    {
        // The dimensions are converted from inches to metres (× 0.0254), because the properties
        // are asserted in SI.
        double h = 13.7 * 0.0254, tw = 0.23 * 0.0254, b = 5 * 0.0254, tf = 0.335 * 0.0254;
        var model = beam();
        // The properties are read only after updateValues has computed them from the dimensions.
        model.updateValues();

        Assert.Equal(2 * b * tf + (h - 2 * tf) * tw, model.properties.area_props.area, 12);
        // This is the full b × h rectangle minus the two voids beside the web, each (b − tw)/2
        // wide and (h − 2tf) tall.
        var strongAxis = b * h * h * h / 12 - (b - tw) * (h - 2 * tf) * (h - 2 * tf) * (h - 2 * tf) / 12;
        Assert.Equal(strongAxis, model.properties.total.Ix, 12);
        // For this doubly symmetric section the extreme fibre is at h/2, so S = I / (h/2).
        Assert.Equal(strongAxis / (h / 2), model.properties.total.elastic_section_modulus_x, 9);
    }

    [Fact]
    public void TurnedAQuarterTheStrongAxisBecomesTheWeakOne()
    {
        var model = beam();
        var turned = new NumericVector(3);
        // The turned orientation sets only the second component, to 90. The upright orientation
        // uses a vector left at its defaults.
        turned[1] = new NumericValue(90, 0);

        var upright = model.layerProperties(new NumericVector(1), 0, 1);
        var quarter = model.layerProperties(turned, 0, 1);

        Assert.Equal(upright.Iy, quarter.Ix, 12);
        Assert.Equal(upright.Ix, quarter.Iy, 12);
    }
}
