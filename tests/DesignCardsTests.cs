using System.Collections.Generic;
using System.Linq;
using UIKit;
using beamer.common.constants;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.components;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.cards;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.geometrycard;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.numpad;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class DesignCardsTests {
    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);

    class Screen : APortableView {
        public static BeamDesignViewController designController;
        public readonly BeamCard beam = new BeamCard();
        public readonly GeometryCardView geometry = new GeometryCardView();
        public readonly MaterialCard material = new MaterialCard();
        public readonly FlexureCard flexure = new FlexureCard();
        Card[] cards => new Card[] { beam, geometry, material, flexure };
        public override void create() { foreach (var card in cards) { card.controller = designController; addSubview(card); } }
        public override void style() { foreach (var card in cards) card.style(); }
        public override void wireEvents() { foreach (var card in cards) card.wireEvents(); designController.model.triggerRedraw(); }
        public override void unwireEvents() { foreach (var card in cards) card.unwireEvents(); }
        public override void LayoutSubviews() {
            var y = 0.0;
            foreach (var card in cards) { var height = card.preferredSize(375, 0, null).y; card.frame = new rectangle(0, y, 375, height); y += height; }
        }
    }

    class ScreenController : PortableController<Screen> { }

    /// The cards of an LRFD design, shown: a W12X26 of A992 steel, 10 m long, simply supported, under 5 kN at 4 m.
    static Screen shown() {
        HomeToolbarTests.start(); // the app as started, with no other screen about
        var controller = new BeamDesignViewController { relayoutScrollView = () => { }, refreshAnnotationViews = () => { } };
        controller.resume("beam-analysis", new BeamAnalysisFile {
            version = BeamAnalysisFile.currentVersion, designMethod = "LRFD", beamLength = m(10),
            material = new material_model { reference = new material_reference { id = "A992" }, elasticModulus = value_with_units.fromDouble(200e9, PressureUnits.Pa.key) },
            crossSection = new geometry_model { reference = new cross_section_reference { designationUS = "W12X26" }, momentOfInertia = value_with_units.fromDouble(8.5e-5, InertiaUnits.Meter.key), area = value_with_units.fromDouble(4.9e-3, AreaUnits.Meter.key) },
            limits = new limits_model { flexureResistanceFactor = 0.9m },
            supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = m(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = m(10) } },
            pointLoads = new HashSet<LoadModel> { new() { id = "P", type = LoadType.Force, position = m(4), magnitude = value_with_units.fromDouble(-5, ForceUnits.KiloNewton.key) } },
        });
        Screen.designController = controller;
        Platform.Current.UIFramework.pushp<ScreenController>(default, null, default);
        Foundation.MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        return ((ScreenController)((NativeIosController)navigation.TopViewController).portableController).view;
    }

    static ValueWithUnitsInputView[] inputs(Card card) => card.children.OfType<ValueWithUnitsInputView>().ToArray();

    static IEnumerable<string> painted(IPortableView view) {
        var (g, record) = RecordingGraphics.create();
        view.draw(g);
        return record.texts;
    }

    static BeamAnalysisFile design => (BeamAnalysisFile)Screen.designController.model.design;

    [Fact]
    public void the_cards_show_the_designs_beam_section_material_and_the_factors_of_its_method() {
        var screen = shown();

        Assert.Contains("10.00 m", painted(inputs(screen.beam)[0]));
        Assert.Equal("W12X26", screen.geometry.children.OfType<DesignationNamePropertyView>().Single().caption);
        Assert.Equal("A992", screen.material.children.OfType<DesignationNamePropertyView>().Single().caption);
        var (safety, resistance) = (inputs(screen.flexure)[0], inputs(screen.flexure)[1]);
        Assert.True(safety.hidden);
        Assert.False(resistance.hidden);
        Assert.Contains(painted(resistance), text => text.StartsWith("0.9"));
        Assert.All(screen.children.OfType<Card>(), card => Assert.True(card.frame.height > 50));
    }

    [Fact]
    public void values_entered_in_the_cards_are_written_to_the_design_and_shown_again() {
        var screen = shown();

        inputs(screen.beam)[0].onValueChanged(m(12));
        Assert.Equal(12, design.beamLength.Value.value);
        Assert.Contains("12.00 m", painted(inputs(screen.beam)[0]));

        inputs(screen.flexure)[1].onValueChanged(value_with_units.fromDouble(0.85, default));
        Assert.Equal(0.85m, design.limits.flexureResistanceFactor);

        Screen.designController.editUndo();
        Assert.Equal(0.9m, design.limits.flexureResistanceFactor);
    }

    /// The material card measured at a new width, as its parent does before placing it: each strength label stands beside
    /// its input (Fb, Fv, Fu) by the theme's padding (10), within the card.
    [Fact]
    public void the_material_cards_strength_labels_stand_beside_their_inputs_at_a_new_width() {
        var card = shown().material;
        card.preferredSize(500, 0, null);

        var labels = card.children.OfType<PortableLabelView>().Where(label => label.text.EndsWith(" strength")).ToArray();
        var strengths = new[] { inputs(card)[5], inputs(card)[7], inputs(card)[4] };
        Assert.Equal(strengths.Select(input => (input.frame.right + 10, input.frame.top)), labels.Select(label => (label.frame.x, label.frame.y)));
        Assert.All(labels, label => Assert.True(label.frame.right <= 500));
    }

    [Fact]
    public void a_results_card_writes_the_largest_demand_in_the_users_units_and_NA_where_the_check_gives_no_value() {
        var card = new ShearResultsCard();
        new APortableView().addSubview(card);
        shown();
        var results = ixsavo.calculation.DesignCalculation.calculate(design, ixsavo.calculation.DesignCalculation.DEFAULT_GRID_SIZE).full;
        card.receiveProps(new ixsavo.view.min.plot.diagrams_update { results = results, userUnits = jalrofen.config.LightweightUserUnitsFacade.createDefaults(), notation = new number_display_formatting { precision = 4 } });

        var (allowed, max, ratio) = (card.children.OfType<DetailsPropertyView>().ElementAt(0), card.children.OfType<DetailsPropertyView>().ElementAt(1), card.children.OfType<DetailsPropertyView>().ElementAt(2));
        // the reaction at A, 3 kN, under LRFD's governing combination 1.4D
        Assert.Equal(("Max. shear", "4200", "N"), (max.label.text, max.valueLabel.text, max.unitLabel.text));
        // a section of the designer's own has no web to check shear against: no allowed shear, no ratio
        Assert.Null(results.shear_s.result);
        Assert.Equal(("N/A", ""), (allowed.valueLabel.text, allowed.unitLabel.text));
        Assert.Equal(("N/A", ""), (ratio.valueLabel.text, ratio.unitLabel.text));
    }

    [Fact]
    public void the_design_method_card_names_the_method() {
        var card = new DesignMethodCard();
        new APortableView().addSubview(card);
        card.receiveProps("ASD");
        Assert.Equal("Design to AISC Allowable Stress", card.children.OfType<DesignationNamePropertyView>().Single().caption);
        card.receiveProps("LRFD");
        Assert.Equal("Design to AISC Load and Resistance Factor", card.children.OfType<DesignationNamePropertyView>().Single().caption);
    }
}
