using System.Collections.Generic;
using System.Linq;
using beamer.common.constants;
using beamer.db;
using Foundation;
using UIKit;
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.editor;
using ixsavo.view.design.plot;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class StressPlotTests {
    static value_with_units v(double x, unit_info_data u) => value_with_units.fromDouble(x, u.key);

    class Screen : APortableView {
        /// <summary>
        /// The axial force helper picks the diagram's caption and its quantity.
        /// </summary>
        public readonly DiagramView diagram = new DiagramView { helper = new AxialForceDiagramHelper() };
        public override void create() => addSubview(diagram);
        /// <summary>
        /// A fixed 400 × 420 frame gives the plot a size to draw in.
        /// </summary>
        public override void LayoutSubviews() => diagram.frame = new rectangle(0, 0, 400, 420);
    }

    class ScreenController : PortableController<Screen> { }

    /// A 6 m beam on a hinge and a roller, pushed 10 kN along its axis at 3 m: the hinge holds it, in compression up to the load.
    [Fact]
    public void the_axial_force_diagram_shows_its_caption_and_the_compression() {
        // The load points along the axis at angle π/2 and magnitude −10 kN. Only the hinge at A
        // resists it, so N = −10000 N from 0 to 3 m and zero beyond.
        var beam = new minimal_beam_setup_model {
            beamLength = v(6, LengthUnits.Meter), material = new material_model { elasticModulus = v(200e9, PressureUnits.Pa) },
            crossSection = new geometry_model { momentOfInertia = v(1e-4, InertiaUnits.Meter), area = v(0.01, AreaUnits.Meter) },
            pointLoads = [new LoadModel { id = "H", type = LoadType.Force, position = v(3, LengthUnits.Meter), magnitude = v(-10e3, ForceUnits.Newton), angle = v(System.Math.PI / 2, AngleUnits.Radian) }],
            distributedLoads = [],
            supports = [new ConstraintModel { id = "A", type = BCs.HINGE, position = v(0, LengthUnits.Meter) }, new ConstraintModel { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = v(6, LengthUnits.Meter) }],
        };
        // The case is solved before the UI starts. Only the full results reach the diagram.
        var (_, full) = DesignCalculation.solveCase(beam, DesignCalculation.DEFAULT_GRID_SIZE);
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<ScreenController>(default, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var view = ((ScreenController)((NativeIosController)navigation.TopViewController).portableController).view.diagram;

        // With the default units the force is labelled in N, and four figures are asked for.
        view.receiveProps(new diagrams_update { results = full, beamLength = v(6, LengthUnits.Meter), userUnits = LightweightUserUnitsFacade.createDefaults(), notation = new number_display_formatting { precision = 4 } });
        MainLoop.run();
        var (g, painted) = RecordingGraphics.create();
        view.children.OfType<DiagramPlotView>().Single().draw(g);

        Assert.Contains("Axial force diagram", painted.texts);
        Assert.Contains("N", painted.texts);
        Assert.Contains("x", painted.texts);
        // Compression is plotted negative.
        Assert.Contains("-10000 N", painted.texts);
    }

    /// W14X22 (A992, Fy = 50 ksi) simply supported over 10 ft under 0.5 kip/ft dead and 1.5 kip/ft live load (LRFD).
    static beam_analysis_multi_case_results w14x22() {
        var services = new DataServices();
        services.wireUp();
        var search = new SectionSearchService { dataServices = services };
        search.loadSync(new[] { NSBundle.MainBundle.PathForResource("SectionRecords", "csv") });
        // The static instance is set before calculate, so the W14X22 reference can be found in the
        // loaded table.
        SectionSearchService.instance = search;
        value_with_units ft(double x) => v(x, LengthUnits.Foot);
        // A negative magnitude points down; each load spans the whole 10 ft.
        LoadModelEx uniform(string id, string category, double kipsPerFoot) => new() {
            id = id, type = LoadType.Distributed, category = category, position1 = ft(0), position2 = ft(10),
            magnitude1 = v(kipsPerFoot, ForceDensityUnits.KipPerFoot), magnitude2 = v(kipsPerFoot, ForceDensityUnits.KipPerFoot),
        };
        // LRFD factors the loads as 1.2 D + 1.6 L = 1.2·0.5 + 1.6·1.5 = 3.0 kip/ft.
        return DesignCalculation.calculate(new BeamAnalysisFile {
            designMethod = "LRFD", beamLength = ft(10),
            material = new material_model { elasticModulus = v(29000, PressureUnits.Ksi), yieldStrength = v(50, PressureUnits.Ksi), minimumTensileStrength = v(65, PressureUnits.Ksi) },
            crossSection = new geometry_model { momentOfInertia = v(199, InertiaUnits.Inch), area = v(6.49, AreaUnits.Inch), reference = new cross_section_reference { designationId = "W14X22" } },
            distributedLoads = new HashSet<LoadModelEx> { uniform("D", "dead", -0.5), uniform("L", "live", -1.5) },
            supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = ft(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = ft(10) } },
        }, DesignCalculation.DEFAULT_GRID_SIZE);
    }

    /// Vu = 3 kip/ft · 10 ft / 2 = 15 kips; at mid-depth τ = V Q/(I tw) with Q = bf tf (d − tf)/2 + tw (d/2 − tf)²/2 = 16.1 in³
    /// (d = 13.7, bf = 5.0, tf = 0.335, tw = 0.23 in): 5.3 ksi, 18 % of 0.6 Fy = 30 ksi; none at the flanges' faces.
    [Fact]
    public void a_vertical_shear_stress_plot_is_given_the_shear_over_the_depth_and_its_ratio_to_the_limit() {
        var ratios = w14x22().stressRatios;

        // 15 kips · 16.1 in³ / (199 in⁴ · 0.23 in) = 5.28 ksi, and 5.28 / 30 = 0.176.
        Assert.Equal(0.176, ratios.maximum_center_shear, 2);
        // Q is zero at the extreme fibres, so the shear there is zero.
        Assert.Equal(0, ratios.maximum_top_shear, 6);
        Assert.Equal(0, ratios.maximum_bottom_shear, 6);
    }

    /// Mu = 37.5 kip-ft sags the beam: the top fibre takes M/Sx in compression, the bottom as much in tension, the centroid none.
    [Fact]
    public void a_vertical_bending_stress_plot_is_given_compression_at_the_top_and_tension_at_the_bottom() {
        var r = w14x22();
        var v = r.max_stress_plots_v.Value;
        // Mu = 3·10²/8 = 37.5 kip-ft, converted to N·m and divided by Sx = 29.0 in³ in m³. That is
        // about 15.5 ksi, in Pa.
        var bending = 37.5 * 4448.2216152605 * 0.3048 / (29.0 * System.Math.Pow(0.0254, 3));
        // Dividing by that stress and rounding to two places leaves the signs: tension +1 at the
        // bottom, compression −1 at the top.
        Assert.Equal(new[] { 1.0, -1, 0, 0 }, new[] { v.maximum_bottom_tension, v.maximum_top_compression, v.maximum_top_tension, v.maximum_bottom_compression }.Select(x => System.Math.Round(x / bending, 2)));
    }
}
