#pragma warning disable CS1591

namespace ixsavo.model.design
{
    /// <summary>
    /// Formatting for results.
    /// </summary>
    internal struct report_formatting
    {
        private System.Collections.Generic.Dictionary<string, ixtaro.numerics.unit_info> _units;
        private string _notation;
        private System.Nullable<int> _significantFigures;
        private System.Nullable<bool> _flipMomentDiagram;

        public  System.Collections.Generic.Dictionary<string, ixtaro.numerics.unit_info> units { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  string notation { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  System.Nullable<int> significantFigures { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  System.Nullable<bool> flipMomentDiagram { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }
}

namespace ixsavo.model.design.loads
{
    /// <summary>
    /// A generic, named constraint.
    /// </summary>
    internal record ConstraintModel: SinglePointThingOnABeam, IThingOnABeam, System.IEquatable<ConstraintModel>
    {
        private string _id;
        private string _type;
        private ixtaro.numerics.value_with_units _position;
        private ixtaro.numerics.unit_info _rightSideDisplayUnits;
        private System.Nullable<ixtaro.numerics.value_with_units> _settlementY;
        private System.Nullable<ixtaro.numerics.value_with_units> _springConstantY;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstraintModel() { }

        /// <summary>
        /// A human-readable ID, that can be used in results.
        /// </summary>
        public  string id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Always-present type discriminator.
        /// </summary>
        public  string type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// A reference point, used for display.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ixtaro.numerics.value_with_units displayReferencePosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Where the constraint is applied in the beam.
        /// </summary>
        public  ixtaro.numerics.value_with_units position { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The unit to use in the results/plot.
        /// </summary>
        public  ixtaro.numerics.unit_info rightSideDisplayUnits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The limit of any settlement on this support. May not be set.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> settlementY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// This support's spring constant. May not be set.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> springConstantY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

    }

    /// <summary>
    /// A load on the beam.
    /// </summary>
    internal record LoadModel: SinglePointThingOnABeam, IThingOnABeam, ILoad, HasAngle, System.IEquatable<LoadModel>
    {
        private string _id;
        private ixtaro.numerics.value_with_units _position;
        private ixtaro.numerics.value_with_units _magnitude;
        private ixtaro.numerics.unit_info _rightSideDisplayUnits;
        private string _type;
        private string _category;
        private System.Nullable<ixtaro.numerics.value_with_units> _angle;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoadModel() { }

        /// <summary>
        /// A human-readable ID, that can be used in results.
        /// </summary>
        public  string id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// A reference point, used for display.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ixtaro.numerics.value_with_units displayReferencePosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Where the load is applied in the beam.
        /// </summary>
        public  ixtaro.numerics.value_with_units position { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The magnitude of the load, in the units specified by the value.
        /// </summary>
        public  ixtaro.numerics.value_with_units magnitude { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The unit to use in the results/plot.
        /// </summary>
        public  ixtaro.numerics.unit_info rightSideDisplayUnits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Always-present type discriminator.
        /// </summary>
        public  string type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The load category (e.g., Dead or Live), which later gets mapped to a factor for LRFD.
        /// </summary>
        public  string category { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The angle at which the load is applied. If set, the load will always be applied along this angle. For example, to specify loads on a sloped roof, define two loads - one for parallel to the roof and one for perpendicular - and specify the angle of the roof for both.
        ///
        /// By default, point loads are in the plane of the beam and primary, minor, and combined load directions are taken perpendicular and parallel to the beam's primary and minor axes. When an angle is specified, the load type is taken as perpendicular and parallel to the *load's* primary and minor axes.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> angle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

    }

    /// <summary>
    /// A load on the beam, applied over a span.
    /// </summary>
    internal record LoadModelEx: IThingOnABeam, ILoad, HasAngle, System.IEquatable<LoadModelEx>
    {
        private string _id;
        private ixtaro.numerics.value_with_units _position1;
        private ixtaro.numerics.value_with_units _magnitude1;
        private ixtaro.numerics.value_with_units _position2;
        private ixtaro.numerics.value_with_units _magnitude2;
        private ixtaro.numerics.unit_info _rightSideDisplayUnits;
        private string _type;
        private string _category;
        private System.Nullable<ixtaro.numerics.value_with_units> _angle;
        private bool _beamWeight;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoadModelEx() { }

        /// <summary>
        /// A human-readable ID, that can be used in results.
        /// </summary>
        public  string id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// A reference point, used for display.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ixtaro.numerics.value_with_units displayReferencePosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The start of the load's application.
        /// </summary>
        public  ixtaro.numerics.value_with_units position1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The magnitude of the load at the start of its application, in the units specified by the value.
        /// </summary>
        public  ixtaro.numerics.value_with_units magnitude1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The end of the load's application.
        /// </summary>
        public  ixtaro.numerics.value_with_units position2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The magnitude of the load at the end of its application, in the units specified by the value.
        /// </summary>
        public  ixtaro.numerics.value_with_units magnitude2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The unit to use in the results/plot.
        /// </summary>
        public  ixtaro.numerics.unit_info rightSideDisplayUnits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Always-present type discriminator.
        /// </summary>
        public  string type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The load category (e.g., Dead or Live), which later gets mapped to a factor for LRFD.
        /// </summary>
        public  string category { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The angle at which the load is applied. If set, the load will always be applied along this angle. For example, to specify loads on a sloped roof, define two loads - one for parallel to the roof and one for perpendicular - and specify the angle of the roof for both.
        ///
        /// By default, distributed loads are in the plane of the beam and primary, minor, and combined load directions are taken perpendicular and parallel to the beam's primary and minor axes. When an angle is specified, the load type is taken as perpendicular and parallel to the *load's* primary and minor axes.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> angle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        [Newtonsoft.Json.JsonIgnore]
        public bool _isBeamWeight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }

    internal static class LoadType
    {
        public static string[] all;

        /// <summary>
        /// The 'force' type.
        /// </summary>
        public const string Force = "force";

        /// <summary>
        /// The 'moment' type.
        /// </summary>
        public const string Moment = "moment";

        /// <summary>
        /// The 'distributed' type.
        /// </summary>
        public const string Distributed = "distributed";
    }
}

namespace ixsavo.model.calculation
{
    /// <summary>
    /// A model entry for beam setup and constraints.
    /// </summary>
    internal struct common_beam_setup
    {
        private string _id;
        private ixtaro.numerics.value_with_units _beamLength;
        private System.Nullable<ixtaro.numerics.value_with_units> _beamAngle;
        private ixsavo.model.design.geometry_model _crossSection;
        private ixsavo.model.design.material_model _material;
        private ixsavo.model.design.limits_model _limits;
        private ixsavo.model.design.loads.ConstraintModel[] _supports;

        public  string id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixtaro.numerics.value_with_units beamLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  System.Nullable<ixtaro.numerics.value_with_units> beamAngle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.geometry_model crossSection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.material_model material { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.limits_model limits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.loads.ConstraintModel[] supports { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }

    /// <summary>
    /// Convenience struct for compression parameters.
    /// </summary>
    internal record compression_params: System.IEquatable<compression_params>
    {
        private readonly double _safetyFactor;
        private readonly double _resistanceFactor;
        private readonly System.Nullable<double> _kx;
        private readonly System.Nullable<double> _ky;
        private readonly double _kz;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public compression_params() { }

        public double safetyFactor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public double resistanceFactor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public System.Nullable<double> kx { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public System.Nullable<double> ky { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public double kz { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
    }

    /// <summary>
    /// A model entry for loads.
    /// </summary>
    internal struct document_loads_spec
    {
        private ixsavo.model.design.loads.LoadModel[] _pointLoads;
        private ixsavo.model.design.loads.LoadModelEx[] _distributedLoads;

        public  ixsavo.model.design.loads.LoadModel[] pointLoads { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.loads.LoadModelEx[] distributedLoads { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }

    /// <summary>
    /// Parameters specific to flexure.
    /// </summary>
    internal record flexure_params: System.IEquatable<flexure_params>
    {
        private readonly double _safetyFactor;
        private readonly double _resistanceFactor;
        private readonly ixsavo.model.calculation.ltb _ltb;
        private readonly System.Nullable<double> _unbracedLength;
        private readonly System.Nullable<double> _cb;
        private readonly bool _usesUnbracedLength;
        private readonly bool _usesLTB;
        private readonly System.Nullable<double> _mpAllowed;
        private readonly System.Nullable<double> _mrAllowed;
        private System.Nullable<double> _maxSpanLength;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public flexure_params() { }

        public double safetyFactor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public double resistanceFactor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public ixsavo.model.calculation.ltb ltb { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public System.Nullable<double> unbracedLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public System.Nullable<double> Cb { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public bool usesUnbracedLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public bool usesLTB { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public System.Nullable<double> Mp_allowed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public System.Nullable<double> Mr_allowed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public System.Nullable<double> maxSpanLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }

    /// <summary>
    /// Parameters specific to LTB.
    /// </summary>
    internal record ltb: System.IEquatable<ltb>
    {
        private readonly double _mp;
        private readonly double _mr;
        private readonly double _lp;
        private readonly double _lr;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ltb() { }

        public double Mp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public double Mr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public double Lp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
        public double Lr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init { } }
    }

    /// <summary>
    /// All of the inputs needed for a beam analysis (with no supports or span)
    /// </summary>
    internal struct minimal_beam_setup_model
    {
        private string _id;
        private ixtaro.numerics.value_with_units _beamLength;
        private System.Nullable<ixtaro.numerics.value_with_units> _beamAngle;
        private ixsavo.model.design.geometry_model _crossSection;
        private ixsavo.model.design.material_model _material;
        private bool _applyBeamWeight;
        private System.Nullable<double> _linearWeightDensity;
        private ixsavo.model.design.loads.LoadModel[] _pointLoads;
        private ixsavo.model.design.loads.LoadModelEx[] _distributedLoads;
        private ixsavo.model.design.loads.ConstraintModel[] _supports;
        private ixsavo.model.design.limits_model _limits;

        public  string id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixtaro.numerics.value_with_units beamLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  System.Nullable<ixtaro.numerics.value_with_units> beamAngle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.geometry_model crossSection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.material_model material { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  bool applyBeamWeight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  System.Nullable<double> linearWeightDensity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.loads.LoadModel[] pointLoads { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.loads.LoadModelEx[] distributedLoads { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.loads.ConstraintModel[] supports { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
        public  ixsavo.model.design.limits_model limits { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
    }
}
#pragma warning restore CS1591
