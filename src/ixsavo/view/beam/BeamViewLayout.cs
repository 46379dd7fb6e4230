using System;
using System.Linq;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.beam.buttons;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.length;
using beamer.common.constants;
using beamer.common.render;
using ixsavo.model.solver;
using ixsavo.view.beam.loads;
using ixsavo.view.render;

namespace ixsavo.view.beam {
    /// <summary>
    /// The beam canvas: lays the beam, its loads and supports, the add-load buttons and the length out in its
    /// bounds, paints them, and hands its touches to its BeamInteractionController.
    /// </summary>
    internal partial class BeamView : APortableView {
        /// <summary>
        /// Meters per inch; with pixels_per_meter it turns inches into points: 0.35 × 0.0254 × (72
        /// / 0.0254) = 25.2 points.
        /// </summary>
        const double inch = 0.0254;
        /// <summary>Fraction of the view's height above the beam's axis.</summary>
        const double beam_view_top_half_height_ratio = 0.5;
        /// <summary>The canvas' reference heights (compact, regular), in points.</summary>
        const double cyU = 100, cyV = 100;
        /// <summary>
        /// Degrees to radians: 90 × d2r = π/2.
        /// </summary>
        const double d2r = Math.PI / 180;

        static double min(double a, double b) => Math.Min(a, b);

        /// <summary>The fraction for the view's width class (phone, tablet, desktop) of those the scale gives.</summary>
        static double remap<T>(T scale, Func<T, float[]> fractions, double width) => fractions(scale)[width < 500 ? 0 : width < 1000 ? 1 : 2];

        /// <summary>
        /// The children are made once here, each holding this view; layout and paint reuse them.
        /// </summary>
        public BeamView() {
            _stylesheet = BeamViewStyles.editable;
            addLoadButtons = new AddLoadButtons(this);
            changeConstraintTypeButtons = new ChangeConstraintTypeButtons(this);
            beamLengthView = new BeamLengthView(this);
            displacementMarkerViewLeft = new DisplacementMarkerView { beamView = this };
            displacementMarkerViewRight = new DisplacementMarkerView { beamView = this, isRight = true };
            mutuallyExclusiveForceLabels = new mutually_exclusive_labels(this);
            beamWeightViewController = new BeamWeightViewController();
        }

        /// <summary>Screen points per meter of screen (a point is 1/72 inch).</summary>
        public double pixels_per_meter => 72 / inch;
        public double pixelsPerMeter => pixels_per_meter;

        /// <summary>The pen the glyphs (buttons, supports, loads) are stroked with.</summary>
        public Pen constantPen => _stylesheet.supportIconPen;
        public beam_view_stylesheet Stylesheet => _stylesheet;
        public IBeamSetupModel beamSetupModel => _designModel;

        public Pen dimPen => _stylesheet.crossSectionlessBeam.withLineWidth(0.75);

        /// <summary>The screen x the beam spans, which the loads' glyphs are trimmed to.</summary>
        public axis_window loading_axis_window => new axis_window(beamA.x, beamB.x);
        public axis_window axis_window => loading_axis_window;
        public readonly mutually_exclusive_labels mutuallyExclusiveForceLabels;
        /// <summary>The arrow a load's label shows its direction along the beam with.</summary>
        public directional_arrow horizontalDirectionArrow => new directional_arrow(new text_settings(new Font("Helvetica", 13), _stylesheet.loadColor) { text = "\u2192" });
        /// <summary>Whether a distributed load is being stretched by a drag.</summary>
        public bool hasStretchySelect => _controller?.draggedLoad is DistributedForceController;
        /// <summary>On screens of one pixel a point, label lines are drawn on whole pixels.</summary>
        public bool shouldOptimizePen => ViewContentScaleFactor < 2;
        /// <summary>The point of the beam in focus (the selection's position, in default units) and the beam's length.</summary>
        public (double focal_x, double length) m => (_controller?.selectionAsLoadController is SinglePointController s ? s.positionInDefaultUnits : 0, beamLengthInDefaultUnits);
        /// <summary>The results the canvas shows.</summary>
        public BeamViewState r => state;
        public displacement_results? renderResults => state.resultsSummary;
        /// <summary>The units the user reads positions along the beam in.</summary>
        public (unit_info positions, unit_info lengths) mostRecentRequestedUnits {
            get {
                // Falls back to meters when no user units are set; both parts are always the same
                // length unit.
                var length = _userUnits?.unitInfo(MeasurementType.length) ?? DistanceLabelControl.defaultLengthUnits;
                return (length, length);
            }
        }
        /// <summary>The lowest a support's glyph reaches over the beam's length line: the length label goes below it.</summary>
        public double beamLengthLabelClearance;
        /// <summary>The supports' views, which the beam's length label keeps clear of.</summary>
        public LoadView[] constraintTypes => (_loadControllers ?? new AbstractLoadOrSupportInteractionController[0])
            .Where(l => l.loadView != null && BCs.isSupport(l.Model.type)).Select(l => l.loadView).ToArray();

        /// <summary>Whether a load dragged to the screen point would be dropped on the beam (rather than off it).</summary>
        public bool acceptsLoadAt(Vector p) => frame.contains(p) && p.x >= beamA.x - ixsavo_constants.MARGIN && p.x <= beamB.x + ixsavo_constants.MARGIN;

        /// <summary>Puts the load's glyph at the screen point (while it is dragged off the beam).</summary>
        public void positionButtonSprite(AbstractLoadOrSupportInteractionController load, Vector location) {
            load.loadView.nextState.screenLoadOrigin = location;
            load.loadView.commitViewState();
        }

        /// <summary>The load being added from the add-load buttons, until it is dropped.</summary>
        public AbstractLoadOrSupportInteractionController addLoadController;

        /// <summary>
        /// A non-positive _screenLoadHeight falls back to the default; the result is a fraction of
        /// the frame height, e.g. 0.1 of 400 points is 40.
        /// </summary>
        public double screenLoadHeightInPixels => (_screenLoadHeight > 0 ? _screenLoadHeight : defaultScreenLoadHeight) * frame.height;
        public double rectangularBeamScreenYOfTension => beamCenter + screenBeamHalfThickness;
        /// <summary>
        /// Read-only loads hide the buttons even when the controller shows them.
        /// </summary>
        public bool displaysAddLoadButtons => _controller?.displayingAddLoadButtons == true && !_enableReadOnlyLoads;

        /// <summary>
        /// Three 0.35-inch buttons (3 × 25.2 = 75.6 points) plus a margin on each side; without the
        /// buttons, one margin.
        /// </summary>
        double buttonColumnWidth => displaysAddLoadButtons ? 3 * 0.35 * inch * pixels_per_meter + 2 * ixsavo_constants.MARGIN : ixsavo_constants.MARGIN;
        /// <summary>
        /// An override, when set, takes the place of twice the margin; with padding off there is
        /// none.
        /// </summary>
        double screenPadding => _enableScreenPadding ? _screenPaddingOverride ?? 2 * ixsavo_constants.MARGIN : 0;

        /// <summary>Where on the screen the beam point at the given distance (in default units) from its left end is.</summary>
        public Vector screenPointAt(double positionInDefaultUnits) =>
            beamLengthInDefaultUnits > 0 ? beamA + (beamB - beamA) * (positionInDefaultUnits / beamLengthInDefaultUnits) : beamA;

        /// <summary>The distance (in default units) from the beam's left end of the beam point nearest to the screen point.</summary>
        public double positionAtScreenPoint(Vector p) {
            var axis = beamB - beamA;
            // A beam of no screen length has a single point; this also keeps the division below
            // off zero.
            if (axis.isZero) return 0;
            // The point projected onto the axis as a fraction of it: 0 at beamA, 1 at beamB.
            var t = ((p.x - beamA.x) * axis.x + (p.y - beamA.y) * axis.y) / axis.extent2;
            // Clamped so points past either end map to that end; e.g. t = 1.4 on a beam 6 long
            // gives 6.
            return Math.Clamp(t, 0, 1) * beamLengthInDefaultUnits;
        }

        /// <summary>The distance of the screen point from the beam's axis.</summary>
        public double distanceFromBeam(Vector p) {
            // As the position is clamped, past the ends this is the distance to the nearer end,
            // not to the axis line.
            var nearest = screenPointAt(positionAtScreenPoint(p));
            return (p - nearest).length;
        }

        /// <summary>
        /// Shows a load combination's beam: the design's supports and distributed loads, its point loads grouped by kind (the
        /// applied ones on the beam, the supports' reactions, and the frame's beams' reactions, as reaction loads).
        /// </summary>
        public void setModel(System.Collections.Generic.IEnumerable<IGrouping<load_kind, LoadModel>> loadGroups, ixsavo.model.calculation.minimal_beam_setup_model design, LoadModel[] frameBeamReactions, string id,
            jalrofen.config.LightweightUserUnitsFacade units, jalrofen.app.number_display_formatting notation) {
            (_userUnits, _notation) = (units, notation);
            // Flattened to (kind, load) pairs so the kind can still pick out reactions.
            var loads = loadGroups.SelectMany(g => g.Select(l => (g.Key, l))).ToArray();
            // A load is a reaction by its kind or by being one of the frame's beam reactions;
            // frameBeamReactions must not be null.
            var reactions = loads.Where(x => x.Key == load_kind.reaction || frameBeamReactions.Contains(x.l)).Select(x => x.l).ToArray();
            // Missing supports or distributed loads become empty lists. Except drops the reactions
            // and also repeated loads, as it works as a set difference.
            var file = new BeamAnalysisFile {
                title = id, beamLength = design.beamLength, beamAngle = design.beamAngle, supports = new(design.supports ?? []),
                pointLoads = new(loads.Select(x => x.l).Except(reactions)), distributedLoads = new(design.distributedLoads ?? []),
            };
            new BeamViewModelController { view = this }.constructViewFromModel(file, design.beamLength, design.beamAngle, reactions);
            invalidate();
        }

        /// <summary>The view's own frame holds the canvas' bounds (what it lays out and paints in); setting it places the view.</summary>
        public override void LayoutSubviews() {
            // Set before the early return and before anything reads frame, since the widths below
            // come from it.
            _frame = bounds;
            if (_designModel == null) return;
            var left = buttonColumnWidth + screenPadding;
            // Never negative, so a view narrower than its padding and buttons still gets a usable
            // width of 0.
            var usable = Math.Max(0, frame.width - left - ixsavo_constants.MARGIN - screenPadding);
            frontLayerScreenSize = new Vector(usable, frame.height);
            var length = beamScreenLength;
            var angle = beamAngleInDefaultUnits;
            // Centers the beam's horizontal extent in the usable width; e.g. usable 300 and length
            // 200 at angle 0 put beamA 50 points right of where that width starts.
            beamA = new Vector(left + (usable - length * Math.Cos(angle)) / 2, beamCenter);
            // Screen y grows downward, hence −sin: a positive angle raises beamB above beamA.
            beamB = beamA + new Vector(Math.Cos(angle), -Math.Sin(angle)) * length;

            if (displaysAddLoadButtons) {
                // The buttons are wired on the first layout that shows them, then kept.
                if (addLoadButtons.Buttons == null) addLoadButtons.wireUpButtons(_enableAddSupportButtons);
                addLoadButtons.layout(beamCenter);
                changeConstraintTypeButtons.layout(beamCenter);
            }
            // Below the loads: one load height plus four half thicknesses under the axis.
            beamLengthView.layout(beamA.x, beamB.x, beamCenter + screenLoadHeightInPixels + 4 * screenBeamHalfThickness);
            // Last, since the loads are placed from beamA and beamB as set above.
            layoutLoads();
        }

        /// <summary>Places every load and support view at its model's place on the beam.</summary>
        public void layoutLoads() {
            // The load being added is laid out too; a null one is filtered out.
            foreach (var load in (_loadControllers ?? new AbstractLoadOrSupportInteractionController[0]).Append(addLoadController).Where(l => l?.loadView != null)) {
                load.loadView.beamViewscreenLoadHeight = screenLoadHeightInPixels;
                load.loadView.beamViewscreenBeamHalfThickness = screenBeamHalfThickness;
                // The dragged load and the one being added stay where the touch put them instead
                // of being reset from their models.
                if (load != addLoadController && !(load == _controller?.draggedLoad)) load.updateViewFromModel();
            }
        }

        public override void paint(IGraphics g) {
            if (_designModel == null) return;
            var loads = (_loadControllers ?? new AbstractLoadOrSupportInteractionController[0]).Where(l => l.loadView != null);
            normalLoads = loads.Where(l => !BCs.isSupport(l.Model.type)).ToArray();
            // The order is the draw order: supports, then loads, then the one being added, then
            // falling loads, each over the ones before.
            loadsToRender = loads.Where(l => BCs.isSupport(l.Model.type)).Concat(normalLoads).Append(addLoadController).Concat(_controller?.fallingLoadController.loads ?? new AbstractLoadOrSupportInteractionController[0]).Where(l => l != null).ToArray();

            // The beam is drawn first so every glyph lies over it.
            g.draw(new lineseg(beamA, beamB) { Pen = _stylesheet.crossSectionlessBeam.withLineWidth(2 * screenBeamHalfThickness) });
            foreach (var load in _loadsToRender) {
                // Compared by reference: only the selected controller's view is marked.
                load.loadView.isSelected = load == (LoadOrSupportInteractionController)_controller?.selection;
                load.Draw(g);
            }
            paintLabels(g);
            // The displacement markers show only once there are results.
            if (state.resultsSummary != null) {
                foreach (var marker in new[] { displacementMarkerViewLeft, displacementMarkerViewRight }) {
                    marker.layout(beamA.x - Beam.margin);
                    marker.drawHorizontalLines(g);
                    marker.drawLabels(g);
                }
            }
            if (_enableBeamLengthLabel) beamLengthView.draw(g);
            if (displaysAddLoadButtons && addLoadButtons.Buttons != null) addLoadButtons.draw(g);
            if (displaysConstraintTypeButtons) changeConstraintTypeButtons.draw(g);
        }

        /// <summary>Draws the beam as a frame member from start to end (screen points): its line in the pen that the
        /// stylesheet makes for the member's thickness.</summary>
        public void render(IGraphics g, Vector start, Vector end, bool isFrameMember, beam_view_stylesheet stylesheet, double beamRectHeight) {
            // Without a customizer, or when it gives no pen, a 1-point pen in the premodeled
            // moment color is used; the stylesheet's opacity applies either way.
            var pen = stylesheet.frameElevationCustomizer?.Invoke(beamRectHeight)(g, new Pen(stylesheet.premodeledMomentColor, 1));
            g.draw(new lineseg(start, end) { Pen = (pen ?? new Pen(stylesheet.premodeledMomentColor, 1)) with { alpha = stylesheet.opacity } });
        }

        /// <summary>Lays the loads' labels out over the loads (magnitudes) and under the beam (positions), and writes them.</summary>
        void paintLabels(IGraphics g) {
            graphicsFactory = new canvas_graphics(g, frame.width);
            // Cleared on every paint so labels from the last one do not stay placed.
            topLabelLayout.clear();
            bottomLabelLayout.clear();
            // Above the beam by its half thickness, three load heights and a margin.
            topLabelLayout.baseline = beamCenter - screenBeamHalfThickness - 3 * screenLoadHeightInPixels - ixsavo_constants.MARGIN;
            // 0.2 × 72 is 0.2 inch (14.4 points) below the beam's underside, plus a margin.
            bottomLabelLayout.baseline = beamCenter + screenBeamHalfThickness + 0.2 * 72 + ixsavo_constants.MARGIN;
            // Falling loads get no labels.
            foreach (var load in _loadsToRender.Where(l => l.loadView != null && !l.loadView.isFalling)) {
                load.loadView.layoutTopLabels(graphicsFactory, topLabelLayout.baseline, topLabelLayout);
                load.loadView.layoutBottomLabels(graphicsFactory, bottomLabelLayout.baseline, bottomLabelLayout);
            }
            // Labels the layouts marked invisible are skipped.
            foreach (var label in topLabelLayout.placed.Concat(bottomLabelLayout.placed).Where(l => l.isVisible)) label.draw(g);
        }

        /// <summary>The add-load button under the screen point, if the buttons are shown.</summary>
        public LoadButton addLoadButtonAt(Vector p) => displaysAddLoadButtons && addLoadButtons.Buttons != null
            ? addLoadButtons.Buttons.FirstOrDefault(b => b.contains(p) && b.isDisplayableForConstraint(_controller.selectedLoadOrSupport?.type)) : null;

        /// <summary>Whether the constraint-type buttons are shown: while a support is selected and nothing is dragged.</summary>
        bool displaysConstraintTypeButtons => displaysAddLoadButtons && _controller.selectedLoadOrSupport is ixsavo.model.design.loads.ConstraintModel && _controller.draggedLoad == null;

        /// <summary>The constraint-type button under the screen point, if they are shown.</summary>
        public LoadButton changeConstraintTypeButtonAt(Vector p) => displaysConstraintTypeButtons
            ? changeConstraintTypeButtons.Buttons.FirstOrDefault(b => b.contains(p)) : null;

        /// <summary>The load or support whose glyph is under the screen point (loads before supports, as they are drawn on top, and a point load before the distributed load whose band it stands in; reactions are only shown).</summary>
        public AbstractLoadOrSupportInteractionController loadControllerAt(Vector p) =>
            (_loadControllers ?? new AbstractLoadOrSupportInteractionController[0])
                .Where(l => l.loadView != null && !l.isReactionLoad && l.getPrimaryHitRegions().Any(r => r.outset(ixsavo_constants.MARGIN).contains(p)))
                .OrderBy(l => BCs.isSupport(l.Model.type) ? 2 : l.Model is LoadModelEx ? 1 : 0).FirstOrDefault();

        /// <summary>
        /// Touches are dropped while interaction is off or while there is no controller.
        /// </summary>
        protected override void touchesBegan(touch_args args) { if (_enableInteraction) _controller?.touchesBegan(args); }
        protected override void touchesMoved(touch_args args) { if (_enableInteraction) _controller?.touchesMoved(args); }
        protected override void touchesEnded(touch_args args) { if (_enableInteraction) _controller?.touchesEnded(args); }
        protected override void touchesCancelled(Vector location) { if (_enableInteraction) _controller?.touchesCancelled(); }
    }
}
