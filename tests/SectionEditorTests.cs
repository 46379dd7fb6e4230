using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using Xunit;
using beamer.common.constants;
using beamer.model.crosssection.binding;
using beamer.model.crosssection;
using ixsavo.model.design;
using ixsavo.view.design.controller;
using ixsavo.view.design.numpad;
using ixsavo.view.design.shapeeditor;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
public class SectionEditorTests {
    static value_with_units mm(double x) => value_with_units.fromDouble(x / 1000, LengthUnits.Meter.key);

    /// A 200 × 300 mm rectangular tube with 10 mm walls: the editor's width label is its total width, its depth the total height.
    [Fact]
    public void a_dimension_label_reads_the_sections_width_and_writes_the_width_typed_through_the_sections_binding() {
        var tube = new RectangularPipeCrossSection { totalWidth = mm(200), totalHeight = mm(300), horizontalWallThickness = mm(10), verticalWallThickness = mm(10) };
        var width = new CrossSectionLabelController { modelBinding = (tube, Binding.Width) };
        Assert.Equal(0.2, width.readFromModel()._value);

        width.writeToModel(250, 250, LengthUnits.Millimeter.key);

        Assert.Equal(0.25, tube.width, 6);
        Assert.Equal(0.3, tube.depth, 6);
        Assert.Equal(0.01, tube.wallThickness, 6);
        Assert.Equal("b = 0.25 m", width.text); // in the units the section keeps it
    }

    [Fact]
    public void a_label_of_a_dimension_the_section_lacks_reads_nothing_and_a_nothing_typed_is_not_written() {
        var bar = new RoundSolidCrossSection { diameter = mm(50) };
        Assert.Equal(0, bar.wallThickness);
        Assert.Equal(0.05, bar.depth, 6);

        var depth = new CrossSectionLabelController { modelBinding = (bar, Binding.Depth) };
        depth.writeToModel(null, 0, LengthUnits.Millimeter.key);
        Assert.Equal(0.05, bar.depth, 6);
    }

    /// A 200 mm deep channel and I-beam with 75 mm flanges: the width typed on the editor's width label widens both flanges;
    /// the thickness typed for an angle thickens both its legs.
    [Fact]
    public void a_width_typed_for_a_channel_or_an_I_beam_widens_both_its_flanges_and_a_thickness_both_legs_of_an_angle() {
        var channel = new CChannelCrossSection { totalHeight = mm(200), middleSectionThickness = mm(8), topSectionLength = mm(75), topSectionThickness = mm(10), bottomSectionLength = mm(75), bottomSectionThickness = mm(10) };
        var beam = new IBeamCrossSection { totalHeight = mm(200), middleSectionThickness = mm(8), topSectionLength = mm(75), topSectionThickness = mm(10), bottomSectionLength = mm(75), bottomSectionThickness = mm(10) };

        new CrossSectionLabelController { modelBinding = (channel, Binding.Width) }.writeToModel(100, 100, LengthUnits.Millimeter.key);
        new CrossSectionLabelController { modelBinding = (beam, Binding.Width) }.writeToModel(120, 120, LengthUnits.Millimeter.key);

        Assert.Equal((0.1, 0.1), (channel.topSectionLength.ValueInDefaultUnits, channel.bottomSectionLength.ValueInDefaultUnits));
        Assert.Equal((0.12, 0.12), (beam.topSectionLength.ValueInDefaultUnits, beam.bottomSectionLength.ValueInDefaultUnits));

        var angle = new AngleCrossSection { verticalLegLength = mm(100), horizontalLegLength = mm(75), verticalLegThickness = mm(8), horizontalLegThickness = mm(8) };
        new CrossSectionLabelController { modelBinding = (angle, Binding.WallThickness) }.writeToModel(10, 10, LengthUnits.Millimeter.key);
        Assert.Equal((0.01, 0.01), (angle.verticalLegThickness.ValueInDefaultUnits, angle.horizontalLegThickness.ValueInDefaultUnits));
    }
}
