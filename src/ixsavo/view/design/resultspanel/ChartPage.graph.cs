using System;
using System.Linq;
using ixsavo.model.calculation;
using ixsavo.model.equations;
using ixsavo.model.plotters;
using ixsavo.model.solver;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;
using ixtaro.numerics;
using jalrofen.config;
using jalrofen.view;

namespace ixsavo.view.design.resultspanel {
    /// <summary>
    /// The page's diagram and what its rows write: the page's code names its diagram (SC shear, NT/NC tension/compression,
    /// MC moment, QC slope, YC deflection, VC shear stress, ST/SB top/bottom bending stress; none: axial displacement),
    /// whose helper draws the curve on the page's graph and whose units the rows' values are written in: the design's
    /// (its controller's), in its notation.
    /// </summary>
    abstract partial class ChartPage {
        /// <summary>
        /// Read only when the diagram is first made, so a later change keeps the old helper. The
        /// measurement and units below read it each time and do follow the change.
        /// </summary>
        protected string code;

        IPortableView _wdg;

        /// <summary>The page's graph with its rows, shown at the top of the page: it draws the page's diagram.</summary>
        protected IPortableView wdg {
            get => _wdg;
            set {
                _wdg = value;
                // The helper must exist before its group is handed to the graph on the next line.
                // makeDiagram also restyles an existing helper on every new graph.
                makeDiagram();
                if (value is NiceVerticalGraphWidget widget) widget.graph = helper.group;
                // The new graph replaces any earlier children, so createDiagrams gives back just
                // this one view.
                children = new[] { value };
                addSubview(value);
            }
        }

        PlotViewGroupHelper graph => helper?.group;

        /// <summary>The page's diagram: its code's diagram helper, and the diagrams view its marks and section diagrams go through.</summary>
        void makeDiagram() {
            // Made only once. A null or unmatched code gets the axial displacement helper, and the
            // measurement below treats it as a length.
            helper ??= code switch {
                "SC" => new ShearDiagramHelper(),
                "NT" => new TensileForceDiagramHelper(),
                "NC" => new CompressiveForceDiagramHelper(),
                "MC" => new MomentDiagramHelper(),
                "QC" => new SlopeDiagramHelper(),
                "YC" => new DeflectionDiagramHelper(),
                "VC" => new ShearStressDiagramHelper(),
                "ST" => new TopBendingStressDiagramHelper(),
                "SB" => new BottomBendingStressDiagramHelper(),
                _ => new AxialDisplacementDiagramHelper(),
            };
            helper.style();
            diagramsView ??= new DesignDiagramsView();
        }

        /// <summary>The page's diagrams: its graph (one made for a page that has none), its helper and its diagrams view.</summary>
        protected virtual IPortableView[] createDiagrams(BeamDesignViewController controller, out DiagramViewHelper helper, out DesignDiagramsView diagramsView) {
            // Setting wdg always makes the helper, so the out values taken next are never null.
            if (wdg == null) wdg = new NiceVerticalGraphWidget();
            (helper, diagramsView) = (this.helper, this.diagramsView);
            return children;
        }

        /// <summary>The units and the notation the page writes in: the design's, as its controller holds them.</summary>
        protected LightweightUserUnitsFacade userUnits => _controller?.userUnits ?? LightweightUserUnitsFacade.createDefaults();
        protected jalrofen.app.number_display_formatting notation => _controller?.notation ?? jalrofen.app.number_display_formatting.humanReadable;

        /// <summary>Whether the page draws its check's limits.</summary>
        protected bool enableLimits { get; }

        /// <summary>How many views an update goes to: the page's and the page itself.</summary>
        int howManyUpdatesBelowAndSelf => (children?.Length ?? 0) + 1;

        /// <summary>The value, or its type's default where a part of it is missing.</summary>
        protected static T safe<T>(Func<T> value) => safe(value, default(T));

        /// <summary>The value, or the fallback where a part of it is missing.</summary>
        protected static T safe<T>(Func<T> value, T fallback) {
            // Only null and invalid-operation failures fall back, for example Value on a missing
            // strength or Min over no materials. Any other exception propagates.
            try {
                return value();
            } catch (Exception e) when (e is NullReferenceException or InvalidOperationException) {
                return fallback;
            }
        }

        /// <summary>The value, tried up to as many times as it goes to views (a recomputation may replace a part of it meanwhile).</summary>
        protected static T safe<T>(Func<T> value, int attempts) {
            // With n attempts, the first n-1 tries may throw and are retried. The last goes
            // through safe and gives the default instead. An n of 0 or 1 means a single try.
            for (var i = 1; i < attempts; i++) {
                try {
                    return value();
                } catch (Exception e) when (e is NullReferenceException or InvalidOperationException) {
                }
            }
            return safe(value);
        }

        /// <summary>The values taken together: the action runs with them.</summary>
        protected static Action<Action<A, B, C>> group<A, B, C>(A a, B b, C c) => action => action(a, b, c);

        /// <summary>A value that may be missing (null), for what the page reads from it.</summary>
        protected static tried<T> trySafe<T>(T value) where T : class => new tried<T>(value);

        protected readonly struct tried<T> where T : class {
            readonly T value;
            public tried(T value) { this.value = value; }
            public T getOrDefault(T fallback) => value ?? fallback;
            /// <summary>
            /// read runs only on a present value, so it may assume non-null.
            /// </summary>
            public R map<R>(Func<T, R> read, R fallback) => value == null ? fallback : read(value);
        }

        /// <summary>What the design's model gives this page: the section's analysis at the vertical ruler, as its diagram took it.</summary>
        protected modeler_output thisModelerOutput() => new modeler_output(helper?.verticalAnalysis ?? new section_analysis());
        /// <summary>
        /// A new output on each read, taken from the helper as it is at that moment.
        /// </summary>
        protected modeler_output generalOutput => thisModelerOutput();

        protected readonly struct modeler_output {
            public modeler_output(section_analysis vertical) { this.vertical = vertical; }
            public readonly section_analysis vertical;
            /// <summary>
            /// The same analysis as vertical, under a second name.
            /// </summary>
            public section_analysis e => vertical;
        }

        /// <summary>The plots the page shows now, seen from the top or the side: a beam's, from its side.</summary>
        protected plot_day thisDay() => new plot_day(plot_view.side);

        protected readonly struct plot_day {
            public plot_day(plot_view view) { this.view = view; }
            public readonly plot_view view;
            /// <summary>
            /// Always the side view: select is applied to this plot directly.
            /// </summary>
            public R selectFromTopOrSidePlot<R>(Func<plot_day, R> select) => select(this);
        }

        /// <summary>The design's materials: a beam's one material, all along it.</summary>
        protected design_materials materialCollection => new design_materials(_controller?.design?.material);

        /// <summary>The units assigned to the design (its controller's; none until it has some), and the units of the app's settings.</summary>
        protected units_assignment userPreferencesAssigned => new units_assignment(_controller?.userUnits);
        /// <summary>
        /// The "app" config comes from the user context, or from the factory where it has none.
        /// Without a controller or context the default units apply.
        /// </summary>
        protected units_assignment userSettingsAssigned => new units_assignment(_controller?.userContext?.getOrSet("app", () => new jalrofen.app.config_data(), true).settings.units ?? LightweightUserUnitsFacade.createDefaults());

        protected readonly struct units_assignment {
            readonly LightweightUserUnitsFacade units;
            public units_assignment(LightweightUserUnitsFacade units) { this.units = units; }
            public LightweightUserUnitsFacade lightweightFacade() => units;
        }

        /// <summary>The update the page's diagram shows.</summary>
        diagrams_update latestUpdate => helper?.latestUpdate ?? default;

        string resultsPageName => helper?.resultsPageName;

        /// <summary>
        /// Must match the codes in makeDiagram. An unmatched code writes lengths, as the axial
        /// displacement diagram does.
        /// </summary>
        MeasurementType measurement => code switch {
            "MC" => MeasurementType.MOMENT,
            "YC" => MeasurementType.length,
            "QC" => MeasurementType.angle,
            "VC" or "ST" or "SB" => MeasurementType.PRESSURE,
            "SC" or "NT" or "NC" => MeasurementType.force,
            _ => MeasurementType.length,
        };

        /// <summary>Whether the page writes the design's results (the analysis succeeded).</summary>
        protected new bool show => latestUpdate.results.displayResults;

        /// <summary>Whether the user works in British units.</summary>
        protected bool englishUnits => userUnits.unitInfo(MeasurementType.length).data?.Family == UnitFamily.BRITISH;

        protected string plotName => "Max.";

        unit_info unitsOf(bool english) {
            var user = userUnits.unitInfo(measurement);
            // The user's own unit unless British units are asked for and the user's unit isn't
            // British.
            if (!english || user.data?.Family == UnitFamily.BRITISH) return user;
            // The cast to a nullable makes FirstOrDefault give null when the measurement has no
            // British unit, so the user's unit is kept.
            return Units.measurementTypeToUnits[measurement].Values.Where(u => u.Family == UnitFamily.BRITISH).Select(u => (unit_info?)u.key).FirstOrDefault() ?? user;
        }

        /// <summary>A result (in the solver's units) as a number in the page's units, British ones where asked.</summary>
        protected string english(double? value, bool englishUnits) {
            // A missing result writes "N/A", and unitLabel then writes no unit beside it.
            if (value is not double v) return "N/A";
            // The result is read in the default units, whatever the user chose, and only then
            // converted to the units shown.
            var reference = LightweightUserUnitsFacade.createDefaults().unitInfo(measurement);
            return notation.Format(value_with_units.convert(value_with_units.fromDouble(v, reference), unitsOf(englishUnits)));
        }

        protected string unitLabel(double? value, bool englishUnits) => value == null ? "" : unitsOf(englishUnits).name();

        /// <summary>The plates (the stress equations' parts) the page writes; it redraws for them.</summary>
        EquationPartition[] plates;

        protected void showPlates(EquationPartition[] plates, bool isDesign, view_output_flags? viewFlags) {
            // Stored before the redraw is asked for, so the redraw draws these plates.
            this.plates = plates;
            invalidateDiagrams();
        }
    }

    /// <summary>A design's materials, and those at a point along the beam.</summary>
    class design_materials {
        readonly ixsavo.model.design.material_model material;
        public design_materials(ixsavo.model.design.material_model material) { this.material = material; }

        /// <summary>The materials at the position (m along the beam; none: anywhere).</summary>
        public material_set materials(double? position) => new material_set(material == null ? new ixsavo.model.design.material_model[0] : new[] { material });
    }

    /// <summary>
    /// Min over no materials throws InvalidOperationException, which safe turns into its fallback.
    /// </summary>
    class material_set {
        readonly ixsavo.model.design.material_model[] materials;
        public material_set(ixsavo.model.design.material_model[] materials) { this.materials = materials; }

        /// <summary>The least of the materials' values (none without materials, or where one gives none).</summary>
        public ixtaro.units.Length min(Func<ixsavo.model.design.material_model, ixtaro.units.Length> value) => new ixtaro.units.Length(materials.Min(m => value(m).value));
    }

    /// <summary>The stresses a material allows in the solver's units (Pa); none where it gives no strength.</summary>
    static class material_stresses {
        /// <summary>
        /// Value on a missing strength throws InvalidOperationException. The sign is dropped, so a
        /// strength of -250e6 gives a limit of 250e6.
        /// </summary>
        static ixtaro.units.Length stress(value_with_units? strength) => new ixtaro.units.Length(Math.Abs(strength.Value.ValueInDefaultUnits));

        /// <summary>In tension: its bending strength, else its yield stress (at the service conditions, which the app's materials take no factor for).</summary>
        public static ixtaro.units.Length tensileStress(this ixsavo.model.design.material_model m, double temperature, double humidity) => stress(m.bendingStrength ?? m.yieldStrength);

        /// <summary>In compression: its negative bending strength, else its bending strength, else its yield stress.</summary>
        public static ixtaro.units.Length compressiveStress(this ixsavo.model.design.material_model m, double temperature, double humidity) => stress(m.negativeBendingStrength ?? m.bendingStrength ?? m.yieldStrength);

        /// <summary>The largest horizontal stress it takes in tension (its tensile strength, Fu) and in compression (its yield stress).</summary>
        public static ixtaro.units.Length maxHorizontalStressLimit(this ixsavo.model.design.material_model m) => stress(m.minimumTensileStrength);
        public static ixtaro.units.Length maxHorizontalStressCompressiveLimit(this ixsavo.model.design.material_model m) => stress(m.yieldStrength);
    }

    static class chart_page_maybe {
        /// <summary>What is read from the value; its default where there is none.</summary>
        public static R maybe<T, R>(this T value, Func<T, R> read) where T : class => value == null ? default : read(value);
    }

    /// <summary>
    /// A struct has no null to check, so read always runs.
    /// </summary>
    static class chart_page_maybe_values {
        public static R maybe<T, R>(this T value, Func<T, R> read) where T : struct => read(value);
    }

    /// <summary>
    /// For a value-type T, value == null is false, so read always runs.
    /// </summary>
    static class chart_page_values {
        /// <summary>What is read from the value (none where the value is missing).</summary>
        public static R map<T, R>(this T value, Func<T, R> read) => value == null ? default : read(value);

        /// <summary>The section's extents in the solver's units: its area and its moment of inertia.</summary>
        public static (double area, double inertia) maxValues(this ixsavo.model.design.geometry_model section) =>
            (section.area.ValueInDefaultUnits, section.momentOfInertia.ValueInDefaultUnits);
    }
}
