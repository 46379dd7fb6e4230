using System.Linq;
using beamer.common.constants;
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

public class DiagramTests {
    class Screen : APortableView {
        public readonly DiagramView diagram = new DiagramView { helper = new MomentDiagramHelper() };
        public override void create() => addSubview(diagram);
        /// <summary>
        /// A fixed 400 × 420 frame, independent of the screen.
        /// </summary>
        public override void LayoutSubviews() => diagram.frame = new rectangle(0, 0, 400, 420);
    }

    class ScreenController : PortableController<Screen> { }

    static value_with_units v(double x, unit_info_data u) => value_with_units.fromDouble(x, u.key);

    /// A 6 m simply supported beam with 10 kN at midspan: M(x) = 5 kN·x up to 15 kN·m at midspan.
    internal static diagrams_update results() {
        var beam = new minimal_beam_setup_model {
            beamLength = v(6, LengthUnits.Meter), material = new material_model { elasticModulus = v(200e9, PressureUnits.Pa) },
            crossSection = new geometry_model { momentOfInertia = v(1e-4, InertiaUnits.Meter), area = v(0.01, AreaUnits.Meter) },
            pointLoads = [new LoadModel { id = "P", type = LoadType.Force, position = v(3, LengthUnits.Meter), magnitude = v(-10e3, ForceUnits.Newton) }], distributedLoads = [],
            supports = [new ConstraintModel { id = "A", type = BCs.HINGE, position = v(0, LengthUnits.Meter) }, new ConstraintModel { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = v(6, LengthUnits.Meter) }],
        };
        // Only the full results are kept; the first of the pair is dropped.
        var (_, full) = DesignCalculation.solveCase(beam, DesignCalculation.DEFAULT_GRID_SIZE);
        return new diagrams_update { results = full, beamLength = v(6, LengthUnits.Meter), userUnits = LightweightUserUnitsFacade.createDefaults(), notation = new number_display_formatting { precision = 4 } };
    }

    static DiagramView shown() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<ScreenController>(default, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        return ((ScreenController)((NativeIosController)navigation.TopViewController).portableController).view.diagram;
    }

    static (DiagramPlotView plot, RecordingGraphics painted) paint(DiagramView view) {
        var plot = view.children.OfType<DiagramPlotView>().Single();
        var (g, record) = RecordingGraphics.create();
        plot.draw(g);
        return (plot, record);
    }

    [Fact]
    public void a_moment_diagram_paints_its_curve_and_writes_its_largest_moment_and_caption() {
        var view = shown();
        view.receiveProps(results());
        MainLoop.run();

        var (_, painted) = paint(view);
        Assert.Contains("Bending Moment", painted.texts);
        // P·L/4 = 10000 N · 6 m / 4 = 15000 N·m at midspan.
        Assert.Contains("15000 Nm", painted.texts);
        // A stroked path of more than 20 points: the curve, not a straight segment.
        Assert.Contains(painted.calls, c => c.method == "strokePath" && ((path)c.args[1]).points.Count > 20);
    }

    /// On a new Simply Supported Beam (20 ft, 1 kip/ft), opened from the home screen, a tap on the moment diagram a quarter
    /// along it: the ruler stands at 5 ft, where M = w·x·(L − x)/2 = 14593.9 N/m · 1.524 m · 4.572 m / 2 = 50843 N·m.
    [Fact]
    public void a_tap_on_the_beams_moment_diagram_moves_the_ruler_there_and_the_diagram_reads_the_moment_at_it() {
        var design = MaterialAndSectionTests.openNewBeam();
        var content = design.children.OfType<DesignContentScrollView>().Single();
        var moment = content.children.OfType<DiagramView>().Single(d => d.helper is MomentDiagramHelper);
        var plot = moment.children.OfType<DiagramPlotView>().Single();
        // Scrolls by the distance from the plot's centre to y 500.
        Finger.scroll(300, 500, Finger.centre(plot).Y - 500);

        // A quarter of the plot's width left of its centre is a quarter along the beam: 20 ft / 4
        // = 5 ft.
        Finger.tap(Finger.centre(plot).X - plot.frame.width / 4, Finger.centre(plot).Y);

        Assert.Equal((5.0, 0.25), (design.controller.horizontalPointer?.x, design.controller.horizontalPointer?.positionAlongGraph_0_1));
        // The 50843 N·m of the doc comment, written as 50840.
        Assert.Contains("50840 Nm", paint(moment).painted.texts);
        MaterialAndSectionTests.forget(design);
    }
}
