/*
 * Holds the layout settings, screen geometry and current selection of the beam drawing. Most
 * settings arrive through write-only setters into private fields, and the getters derive values
 * from them on each read: beam thickness and centre line from the frame and stylesheet, the screen
 * scale from the front layer size and the beam length, and the beam angle. screenBeamCenter reads
 * the stylesheet and beamScreenLength reads notation, so those must be set before these getters
 * are used. selection maps the interaction controller's selection onto the loads currently
 * rendered, wrapping supports and moments the same way the rendered list holds them.
 */
using beamer.model.design;
using jalrofen.config;
using ixtaro.numerics;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.controller;
using ixsavo.model.design;
using ixsavo.view.beam.buttons;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.length;
using System;
using System.Linq;

namespace ixsavo.view.beam {
    internal partial class BeamView {
        BeamInteractionController _controller;
        LightweightUserUnitsFacade _userUnits;
        jalrofen.app.number_display_formatting _notation;
        public IG graphicsFactory;
        /// <summary>
        /// Created with shouldPerformExtendsBeamAtMaximum turned on for this view.
        /// </summary>
        public readonly LoadViewModelController loadViewModelController = new LoadViewModelController { shouldPerformExtendsBeamAtMaximum = true };
        public readonly DistributedForceLabelService distributedForceLabelService = new DistributedForceLabelService();
        AbstractLoadOrSupportInteractionController[] _loadControllers;
        public readonly BeamWeightViewController beamWeightViewController;
        IBeamSetupModel _designModel;
        beam_view_stylesheet _stylesheet;
        readonly DisplacementMarkerView displacementMarkerViewLeft, displacementMarkerViewRight;
        readonly AddLoadButtons addLoadButtons;
        readonly ChangeConstraintTypeButtons changeConstraintTypeButtons;
        readonly BeamLengthView beamLengthView;

        /// <summary>
        /// Starts as an empty array so that the Contains, Any and FirstOrDefault calls in selection
        /// can run before any loads are assigned.
        /// </summary>
        AbstractLoadOrSupportInteractionController[] _loadsToRender = { };
        AbstractLoadOrSupportInteractionController[] normalLoads = { };
        public BeamViewState state = new BeamViewState();
        /// <summary>
        /// Labels above the beam mirror the X transform and use the given transform for placement
        /// only at positive angles, so 30 degrees qualifies but 0 and -30 do not. Labels below the
        /// beam keep only the 0.85 size ratios.
        /// </summary>
        LabelLayout topLabelLayout = new LabelLayout {
            widthRatio = 0.85f,
            heightRatio = 0.85f,
            doesMirrorXTransform = true,
            placementIsGivenTransform = angleInDegrees => angleInDegrees > 0
        };
        LabelLayout bottomLabelLayout = new LabelLayout {
            widthRatio = 0.85f,
            heightRatio = 0.85f
        };

        rectangle _frame;

        Vector _maybeTargetCenter;
        Vector _frontLayerScreenSize;
        double _screenLoadHeight;
        Vector _beamA;
        Vector _beamB;
        value_with_units? _beamLength;
        /// <summary>
        /// Screen padding starts off, and screenPaddingOverride stays null until a value is set.
        /// </summary>
        bool _enableScreenPadding = false;
        double? _screenPaddingOverride;
        value_with_units? _beamAngle;

        bool _enableAddSupportButtons;
        /// <summary>
        /// The beam length label starts shown, while read-only loads and graying out unfocused
        /// loads start off.
        /// </summary>
        bool _enableBeamLengthLabel = true;
        bool _enableReadOnlyLoads = false;
        bool _grayOutUnfocusedLoads = false;
        bool _enableInteraction;
        public BeamInteractionController controller { get => _controller; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _controller = value; }
        public LightweightUserUnitsFacade userUnits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _userUnits = value; }
        public jalrofen.app.number_display_formatting notation { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _notation = value; }
        public AbstractLoadOrSupportInteractionController[] loadControllers { get => _loadControllers; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _loadControllers = value; }
        public IBeamSetupModel designModel { get => _designModel; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _designModel = value; }
        public beam_view_stylesheet stylesheet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _stylesheet = value; }
        AbstractLoadOrSupportInteractionController[] loadsToRender { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _loadsToRender = value; }
        public rectangle frame { get => _frame; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => base.frame = value; }
        public Vector ScreenSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => frame.Size; }
        public Vector frontLayerScreenSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _frontLayerScreenSize = value; }
        public Vector maybeTargetCenter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _maybeTargetCenter = value; }
        static double BeamHeight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => beam_styles.getBeamHeight(cyU, cyV, .1333 * 0.5); }
        /// <summary>
        /// Half the beam height; this is how far screenBeamCenter sits from the frame's vertical
        /// centre.
        /// </summary>
        public static double screenBeamHalfThickness { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => BeamHeight * 0.5; }
        /// <summary>
        /// The sign is -1 when the stylesheet draws negative loads below the beam, otherwise +1.
        /// With half thickness 5 and a frame centre Y of 100, the result is 105 normally and 95
        /// with that option.
        /// </summary>
        public double screenBeamCenter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => (_stylesheet.drawsNegativeLoadsBelowBeam ? -1f : 1f) * screenBeamHalfThickness + beamCenter; }
        /// <summary>
        /// Scales beam_view_top_half_height_ratio by 0.13.
        /// </summary>
        public static double defaultScreenLoadHeight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => .13 * beam_view_top_half_height_ratio; }
        public double screenLoadHeight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _screenLoadHeight = value; }
        public Vector beamA { get => _beamA; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set => _beamA = value; }
        public Vector beamB { get => _beamB; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set => _beamB = value; }
        /// <summary>
        /// Both trimmed load locations start at beamA and scale the frame size by the same X factor
        /// of 0.5; they differ only in the sign of the Y factor.
        /// </summary>
        public Vector trimmedLoadLocationLeft { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => beamA + _frame.Size * new Vector(.5, -beam_view_top_half_height_ratio); }
        public Vector trimmedLoadLocationRight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => beamA + _frame.Size * new Vector(.5, beam_view_top_half_height_ratio); }
        internal value_with_units? beamLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _beamLength = value; } }
        /// <summary>
        /// Beam length converted to DistanceLabelControl.defaultLengthUnits, or 0 when no length
        /// has been set.
        /// </summary>
        internal double beamLengthInDefaultUnits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => _beamLength?.convertTo(DistanceLabelControl.defaultLengthUnits).value_canonical_units ?? 0; }
        /// <summary>
        /// Screen units per length unit, taken as the smaller of 95% of the front layer width
        /// divided by the beam length and 95% of its height. A 400 by 200 layer with length 10
        /// gives min(38, 190) = 38, so beamScreenWidth is 380. With length 0 and a positive width,
        /// the division gives infinity, the height term of 190 wins, and beamScreenWidth becomes 0.
        /// </summary>
        double ScreenToWorldTransform { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => min(.95 * _frontLayerScreenSize.X / beamLengthInDefaultUnits, .95 * _frontLayerScreenSize.Y); }
        public double beamScreenWidth { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => beamLengthInDefaultUnits * ScreenToWorldTransform; }
        public bool enableScreenPadding { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _enableScreenPadding = value; }
        internal double? screenPaddingOverride { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _screenPaddingOverride = value; }

        /// <summary>
        /// All four inset arguments evaluate to 0.
        /// </summary>
        rectangle renderFrame { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => frame.forSubRows(il: 0 * .2, ir: 0 * .0, it: 0, ib: 0); }
        /// <summary>
        /// The subtracted term is multiplied by zero, so this is the smaller of beamScreenWidth and
        /// the render frame's width; notation is still read to compute it.
        /// </summary>
        double beamScreenLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => min(beamScreenWidth, renderFrame.Size.X - (0 * 2 * .1) * remap(_notation.scale, scale => scale.scaleFractions, renderFrame.Size.X)); }

        //-----------------
        // SCALE INFO
        //-----------------
        double buttonRowHeight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => remap(_notation.scale, scale => new[] { 8*1f/200, 30f/30, 40f/30 }, frame.Size.X); }

        public value_with_units? beamAngle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _beamAngle = value; }
        /// <summary>
        /// Converts the angle to degrees and then multiplies by d2r; gives 0 when no angle has been
        /// set.
        /// </summary>
        public double beamAngleInDefaultUnits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => (_beamAngle?.convertTo(base_units.angle_units.degree).value_canonical_units ?? 0) * d2r; }
        /// <summary>
        /// The frame's vertical centre, which screenBeamCenter offsets.
        /// </summary>
        public double beamCenter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => _frame.Center.Y; }

        public bool enableAddSupportButtons { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _enableAddSupportButtons = value; }
        public bool enableBeamLengthLabel { get => _enableBeamLengthLabel; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _enableBeamLengthLabel = value; }
        public bool enableReadOnlyLoads { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _enableReadOnlyLoads = value; }
        public bool grayOutUnfocusedLoads { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _grayOutUnfocusedLoads = value; }
        public bool enableInteraction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _enableInteraction = value; }

        LoadOrSupportInteractionController _lastSelected;
        public LoadOrSupportInteractionController lastSelected { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _lastSelected = value; }

        /// <summary>
        /// Returns a controller matching how the selected item appears among the rendered loads, or
        /// null when it is not rendered.
        /// </summary>
        public LoadOrSupportInteractionController selection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
                // A selection held directly in the rendered list is returned as it is.
                if (_loadsToRender.Contains(_controller?.selection))
                    return _controller.selection;
                // A support counts as rendered when a SupportWrapperController targets either the
                // support or its _anchored_spring. In both cases the new wrapper targets the
                // selected support, not the spring.
                if (_controller?.selection is SupportViewModelController support) {
                    if (_loadsToRender.Any(load => (load as SupportWrapperController)?.target == support))
                        return new SupportWrapperController { target = _controller?.selection };
                    var anchoredWrapper = _loadsToRender.FirstOrDefault(load => (load as SupportWrapperController)?.target == support._anchored_spring);
                    if (anchoredWrapper != null)
                        return new SupportWrapperController { target = _controller?.selection };
                    return null;
                }
                // A moment yields a new MomentWrapperController only when a rendered wrapper
                // already targets that moment.
                if (_controller?.selection is MomentViewModelController moment)
                    return _loadsToRender.FirstOrDefault(load => (load as MomentWrapperController)?.target == moment) != null ? new MomentWrapperController { target = moment } : null;

                // Any other selection type gives null.
                return null;
            } }
    }
}
