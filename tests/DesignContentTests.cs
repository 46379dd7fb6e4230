using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;
using beamer.common.constants;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.components;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.cards;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.numpad;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class DesignContentTests {
    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);

    class Screen : APortableView {
        public static BeamDesignViewController designController;
        /// <summary>
        /// The initializer runs as the screen is built, so designController must be set before
        /// pushp.
        /// </summary>
        public readonly DesignContentScrollView content = new DesignContentScrollView { controller = designController };
        public override void create() => addSubview(content);
        public override void style() => content.style();
        public override void wireEvents() => content.wireEvents();
        public override void unwireEvents() => content.unwireEvents();
        /// <summary>
        /// The content fills the screen, so setting the screen's frame sets the content's width.
        /// </summary>
        public override void LayoutSubviews() => content.frame = bounds;
    }

    class ScreenController : PortableController<Screen> { }

    /// The design screen's content, that wide, over an LRFD design: a W12X26 of A992 steel, 10 m long, simply supported, under 5 kN at 4 m.
    static DesignContentScrollView shown(double width) {
        HomeToolbarTests.start(); // the app as started, with no other screen about
        var controller = new BeamDesignViewController { relayoutScrollView = () => { }, refreshAnnotationViews = () => { } };
        controller.resume("beam-analysis", new BeamAnalysisFile {
            version = BeamAnalysisFile.currentVersion, designMethod = "LRFD", title = "Roof beam", beamLength = m(10),
            material = new material_model { reference = new material_reference { id = "A992" }, elasticModulus = value_with_units.fromDouble(200e9, PressureUnits.Pa.key), yieldStrength = value_with_units.fromDouble(345e6, PressureUnits.Pa.key) },
            crossSection = new geometry_model { reference = new cross_section_reference { designationUS = "W12X26" }, momentOfInertia = value_with_units.fromDouble(8.5e-5, InertiaUnits.Meter.key), area = value_with_units.fromDouble(4.9e-3, AreaUnits.Meter.key) },
            limits = new limits_model { flexureResistanceFactor = 0.9m },
            supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = m(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = m(10) } },
            pointLoads = new HashSet<LoadModel> { new() { id = "P", type = LoadType.Force, position = m(4), magnitude = value_with_units.fromDouble(-5, ForceUnits.KiloNewton.key) } },
        });
        Screen.designController = controller;
        Platform.Current.UIFramework.pushp<ScreenController>(default, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((ScreenController)((NativeIosController)navigation.TopViewController).portableController).view;
        // The width is set after the push, and the main loop runs again so the cards are laid out
        // at that width.
        screen.frame = new rectangle(0, 0, width, 1000);
        MainLoop.run();
        return screen.content;
    }

    /// <summary>
    /// Hidden cards are left out of every layout check.
    /// </summary>
    static Card[] cards(DesignContentScrollView content) => content.children.OfType<Card>().Where(c => !c.hidden).ToArray();

    [Fact]
    public void on_a_phone_the_cards_stand_in_one_column_one_under_the_other() {
        var content = shown(375);
        var column = cards(content).OrderBy(c => c.frame.y).ToArray();

        Assert.True(column.Length >= 12);
        Assert.All(column, c => Assert.Equal(column[0].frame.x, c.frame.x));
        Assert.All(column, c => Assert.True(c.frame.width >= 360 && c.frame.height > 0));
        // The cards never overlap: each one starts at or below the bottom of the one before it.
        for (var i = 1; i < column.Length; i++) Assert.True(column[i].frame.y >= column[i - 1].frame.bottom);
        // The content height reaches the last card's bottom, so every card can be scrolled to.
        Assert.True(content.contentSize.height >= column.Last().frame.bottom);
    }

    [Fact]
    public void on_an_ipad_the_cards_stand_three_to_a_row() {
        var content = shown(1024);
        var all = cards(content);
        var rows = all.GroupBy(c => c.frame.y).ToArray();

        Assert.Equal(3, all.Select(c => c.frame.x).Distinct().Count());
        // Three columns of 330 make 990 points, which fits within 1024.
        Assert.All(all, c => Assert.Equal(330, c.frame.width));
        Assert.Contains(rows, row => row.Count() == 3);
        // The last row may hold fewer than three cards.
        Assert.All(rows, row => Assert.True(row.Count() <= 3));
        Assert.True(content.contentSize.height >= all.Max(c => c.frame.bottom));
    }

    [Fact]
    public void the_cards_show_the_designs_method_section_material_and_limits_and_write_an_edit_to_the_design() {
        var content = shown(375);
        string designation<T>() where T : Card => content.children.OfType<T>().Single().children.OfType<DesignationNamePropertyView>().Single().caption;

        Assert.Equal("Design to AISC Load and Resistance Factor", designation<DesignMethodCard>());
        Assert.Equal("W12X26", designation<ixsavo.view.design.geometrycard.GeometryCardView>());
        Assert.Equal("A992", designation<ixsavo.view.design.materialcard.MaterialCard>());

        var flexure = content.children.OfType<FlexureCard>().Single();
        var (safety, resistance) = (flexure.children.OfType<ValueWithUnitsInputView>().ElementAt(0), flexure.children.OfType<ValueWithUnitsInputView>().ElementAt(1));
        Assert.True(safety.hidden);
        Assert.False(resistance.hidden);

        resistance.onValueChanged(value_with_units.fromDouble(0.85, default));
        Assert.Equal(0.85m, ((BeamAnalysisFile)Screen.designController.model.design).limits.flexureResistanceFactor);
    }

    [Fact]
    public void each_calculation_reaches_the_result_cards() {
        var content = shown(375);
        var max = content.children.OfType<ShearResultsCard>().Single().children.OfType<DetailsPropertyView>().ElementAt(1);
        // This waits up to 400 × 10 ms, about 4 s, for the result. A null text counts as not yet
        // filled.
        for (var i = 0; i < 400 && (max.valueLabel.text ?? "N/A") == "N/A"; i++) { MainLoop.run(); System.Threading.Thread.Sleep(10); }

        Assert.Equal("Max. shear", max.label.text);
        Assert.NotEqual("N/A", max.valueLabel.text);
        // With the default user units, shear is shown in N.
        Assert.Equal("N", max.unitLabel.text);
    }
}
