using ixtaro.numerics;
using jalrofen.app;
using jalrofen.config;
using Xunit;

public class UnitsTests
{
    [Fact]
    public void MomentInKiloNewtonMetresConvertsToPoundFeet()
    {
        var moment = new value_with_units { units = MomentUnits.KiloNewtonMeter.key, value = 1 };

        // 1000 N·m / (4.4482216 N · 0.3048 m) = 737.5621 lbf·ft.
        Assert.Equal(737.5621, moment.convertTo(MomentUnits.PoundFoot.key).value, 4);
    }

    [Fact]
    public void MetricPressureShownInPsi()
    {
        var pressure = new value_with_units { units = PressureUnits.KgCm2.key, value = 1 };

        // Setting displayUnits changes only how the value is shown; it is still stored in default
        // units.
        pressure.displayUnits = PressureUnits.Psi.key;

        // 1 kgf/cm² is 98066.5 Pa, and 98066.5 / 6894.757 = 14.2233 psi.
        Assert.Equal(14.2233, pressure.ValueInUserUnits, 4);
        Assert.Equal(98066.5, pressure.ValueInDefaultUnits, 6);
    }

    [Fact]
    public void MomentFormattedInUserUnitsToSignificantFigures()
    {
        var moment = new value_with_units { units = MomentUnits.KiloNewtonMeter.key, value = 1.23456 };

        // Default units show 1.23456 kN·m as 1234.56 N·m, and three significant figures round that
        // to 1230.
        Assert.Equal("1230 Nm", moment.format(LightweightUserUnitsFacade.createDefaults(), number_display_formatting.@checked(0, 3)));
    }
}
