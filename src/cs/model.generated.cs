#pragma warning disable CS1591

namespace ixsavo.model.design
{
    /// <summary>
    /// Formatting for results.
    /// </summary>
    internal struct report_formatting
    {
        /// <summary>
        /// Null until assigned, since this is a struct with no constructor. Lookups use the default
        /// ordinal comparer, so keys differing only in case are different entries.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, ixtaro.numerics.unit_info> _units;
        private string _notation;
        /// <summary>
        /// Null means no figure count was given. It is distinct from 0, which is a real value of
        /// the int.
        /// </summary>
        private System.Nullable<int> _significantFigures;
        /// <summary>
        /// Three states: true, false, or null when nothing was specified.
        /// </summary>
        private System.Nullable<bool> _flipMomentDiagram;

        public  System.Collections.Generic.Dictionary<string, ixtaro.numerics.unit_info> units { get => _units; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _units = value; }
        public  string notation { get => _notation; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _notation = value; }
        public  System.Nullable<int> significantFigures { get => _significantFigures; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _significantFigures = value; }
        public  System.Nullable<bool> flipMomentDiagram { get => _flipMomentDiagram; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _flipMomentDiagram = value; }
    }
}

namespace ixsavo.model.design.loads
{
    /// <summary>
    /// A generic, named constraint.
    /// </summary>
    internal record ConstraintModel: SinglePointThingOnABeam, IThingOnABeam, System.IEquatable<ConstraintModel>
    {
        /// <summary>
        /// Nothing here makes ids unique across supports, so results keyed by id can collide if two
        /// share one.
        /// </summary>
        private string _id;
        private string _type;
        /// <summary>
        /// value_with_units is a value type (Nullable&lt;T&gt; below requires one). An unset
        /// position therefore reads as its default value, not null, and every read hands back a
        /// copy.
        /// </summary>
        private ixtaro.numerics.value_with_units _position;
        private ixtaro.numerics.unit_info _rightSideDisplayUnits;
        /// <summary>
        /// Null means no settlement was given. A present value of zero is a different case and must
        /// not be folded into null.
        /// </summary>
        private System.Nullable<ixtaro.numerics.value_with_units> _settlementY;
        /// <summary>
        /// Null means no spring constant was given, which is a different case from any present
        /// value.
        /// </summary>
        private System.Nullable<ixtaro.numerics.value_with_units> _springConstantY;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstraintModel() { }

        /// <summary>
        /// A human-readable ID, that can be used in results.
        /// </summary>
        public  string id { get => _id; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _id = value; }

        /// <summary>
        /// Always-present type discriminator.
        /// </summary>
        public  string type { get => _type; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _type = value; }

        /// <summary>
        /// A reference point, used for display.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ixtaro.numerics.value_with_units displayReferencePosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Where the constraint is applied in the beam.
        /// </summary>
        public  ixtaro.numerics.value_with_units position { get => _position; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _position = value; }

        /// <summary>
        /// The unit to use in the results/plot.
        /// </summary>
        public  ixtaro.numerics.unit_info rightSideDisplayUnits { get => _rightSideDisplayUnits; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _rightSideDisplayUnits = value; }

        /// <summary>
        /// The limit of any settlement on this support. May not be set.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> settlementY { get => _settlementY; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _settlementY = value; }

        /// <summary>
        /// This support's spring constant. May not be set.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> springConstantY { get => _springConstantY; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _springConstantY = value; }

    }

    /// <summary>
    /// A load on the beam.
    /// </summary>
    internal record LoadModel: SinglePointThingOnABeam, IThingOnABeam, ILoad, HasAngle, System.IEquatable<LoadModel>
    {
        /// <summary>
        /// The record is a class and its equality compares every field, so two separate loads with
        /// identical values are equal. Because the setters mutate those fields, changing one after
        /// the load is put in a HashSet or used as a dictionary key changes its hash and strands
        /// the entry.
        /// </summary>
        private string _id;
        private ixtaro.numerics.value_with_units _position;
        private ixtaro.numerics.value_with_units _magnitude;
        private ixtaro.numerics.unit_info _rightSideDisplayUnits;
        /// <summary>
        /// The type string is compared to LoadType's constants, and == on strings is ordinal.
        /// "Force" therefore does not match "force".
        /// </summary>
        private string _type;
        /// <summary>
        /// Free text; nothing here limits it to a known set of categories.
        /// </summary>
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
        public  string id { get => _id; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _id = value; }

        /// <summary>
        /// A reference point, used for display.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ixtaro.numerics.value_with_units displayReferencePosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Where the load is applied in the beam.
        /// </summary>
        public  ixtaro.numerics.value_with_units position { get => _position; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _position = value; }

        /// <summary>
        /// The magnitude of the load, in the units specified by the value.
        /// </summary>
        public  ixtaro.numerics.value_with_units magnitude { get => _magnitude; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _magnitude = value; }

        /// <summary>
        /// The unit to use in the results/plot.
        /// </summary>
        public  ixtaro.numerics.unit_info rightSideDisplayUnits { get => _rightSideDisplayUnits; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _rightSideDisplayUnits = value; }

        /// <summary>
        /// Always-present type discriminator.
        /// </summary>
        public  string type { get => _type; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _type = value; }

        /// <summary>
        /// The load category (e.g., Dead or Live), which later gets mapped to a factor for LRFD.
        /// </summary>
        public  string category { get => _category; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _category = value; }

        /// <summary>
        /// The angle at which the load is applied. If set, the load will always be applied along this angle. For example, to specify loads on a sloped roof, define two loads - one for parallel to the roof and one for perpendicular - and specify the angle of the roof for both.
        ///
        /// By default, point loads are in the plane of the beam and primary, minor, and combined load directions are taken perpendicular and parallel to the beam's primary and minor axes. When an angle is specified, the load type is taken as perpendicular and parallel to the *load's* primary and minor axes.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> angle { get => _angle; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _angle = value; }

        /// <summary>
        /// Whether the load is applied to the beam or is a support's reaction (results show reactions as loads).
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ixsavo.model.design.loads.load_kind kind { get; init; }

    }

    /// <summary>
    /// A load on the beam, applied over a span.
    /// </summary>
    internal record LoadModelEx: IThingOnABeam, ILoad, HasAngle, System.IEquatable<LoadModelEx>
    {
        /// <summary>
        /// Unlike LoadModel, this does not derive from SinglePointThingOnABeam, so code that
        /// expects a single position will not accept it. Record equality also includes the runtime
        /// type, so a LoadModelEx never equals a LoadModel.
        /// </summary>
        private string _id;
        /// <summary>
        /// Nothing here requires position1 to come before position2, or either to lie within the
        /// beam length. Any such check must happen where the loads are consumed.
        /// </summary>
        private ixtaro.numerics.value_with_units _position1;
        /// <summary>
        /// With magnitude1 = 2 and magnitude2 = 6, the two ends carry different intensities.
        /// Nothing in this type forces them to match or to share units.
        /// </summary>
        private ixtaro.numerics.value_with_units _magnitude1;
        private ixtaro.numerics.value_with_units _position2;
        private ixtaro.numerics.value_with_units _magnitude2;
        private ixtaro.numerics.unit_info _rightSideDisplayUnits;
        private string _type;
        private string _category;
        private System.Nullable<ixtaro.numerics.value_with_units> _angle;
        /// <summary>
        /// This field still takes part in record equality even though its property is never
        /// serialized. Two loads that differ only here compare unequal in memory but become equal
        /// after a JSON round trip.
        /// </summary>
        private bool _beamWeight;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoadModelEx() { }

        /// <summary>
        /// A human-readable ID, that can be used in results.
        /// </summary>
        public  string id { get => _id; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _id = value; }

        /// <summary>
        /// A reference point, used for display.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ixtaro.numerics.value_with_units displayReferencePosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The start of the load's application.
        /// </summary>
        public  ixtaro.numerics.value_with_units position1 { get => _position1; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _position1 = value; }

        /// <summary>
        /// The magnitude of the load at the start of its application, in the units specified by the value.
        /// </summary>
        public  ixtaro.numerics.value_with_units magnitude1 { get => _magnitude1; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _magnitude1 = value; }

        /// <summary>
        /// The end of the load's application.
        /// </summary>
        public  ixtaro.numerics.value_with_units position2 { get => _position2; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _position2 = value; }

        /// <summary>
        /// The magnitude of the load at the end of its application, in the units specified by the value.
        /// </summary>
        public  ixtaro.numerics.value_with_units magnitude2 { get => _magnitude2; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _magnitude2 = value; }

        /// <summary>
        /// The unit to use in the results/plot.
        /// </summary>
        public  ixtaro.numerics.unit_info rightSideDisplayUnits { get => _rightSideDisplayUnits; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _rightSideDisplayUnits = value; }

        /// <summary>
        /// Always-present type discriminator.
        /// </summary>
        public  string type { get => _type; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _type = value; }

        /// <summary>
        /// The load category (e.g., Dead or Live), which later gets mapped to a factor for LRFD.
        /// </summary>
        public  string category { get => _category; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _category = value; }

        /// <summary>
        /// The angle at which the load is applied. If set, the load will always be applied along this angle. For example, to specify loads on a sloped roof, define two loads - one for parallel to the roof and one for perpendicular - and specify the angle of the roof for both.
        ///
        /// By default, distributed loads are in the plane of the beam and primary, minor, and combined load directions are taken perpendicular and parallel to the beam's primary and minor axes. When an angle is specified, the load type is taken as perpendicular and parallel to the *load's* primary and minor axes.
        /// </summary>
        public  System.Nullable<ixtaro.numerics.value_with_units> angle { get => _angle; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _angle = value; }

        /// <summary>
        /// Newtonsoft skips this flag, so a deserialized load always comes back with false here,
        /// whatever it held before it was written.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool _isBeamWeight { get => _beamWeight; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _beamWeight = value; }
    }

    /// <summary>
    /// These constants are the allowed values for the type discriminator on loads. Renaming one
    /// changes what existing serialized data must contain to match.
    /// </summary>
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
        /// <summary>
        /// This is a struct, so assigning it copies every field. Setting a property on a copy
        /// leaves the original unchanged, but the arrays and class-typed members inside are shared
        /// between copies.
        /// </summary>
        private string _id;
        private ixtaro.numerics.value_with_units _beamLength;
        /// <summary>
        /// Null means no beam angle was supplied, which is kept apart from an explicit angle of
        /// zero.
        /// </summary>
        private System.Nullable<ixtaro.numerics.value_with_units> _beamAngle;
        private ixsavo.model.design.geometry_model _crossSection;
        private ixsavo.model.design.material_model _material;
        private ixsavo.model.design.limits_model _limits;
        /// <summary>
        /// May be null or empty. The array reference is shared with any copy of this struct, so
        /// writing into an element is seen by every copy.
        /// </summary>
        private ixsavo.model.design.loads.ConstraintModel[] _supports;

        public  string id { get => _id; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _id = value; }
        public  ixtaro.numerics.value_with_units beamLength { get => _beamLength; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _beamLength = value; }
        public  System.Nullable<ixtaro.numerics.value_with_units> beamAngle { get => _beamAngle; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _beamAngle = value; }
        public  ixsavo.model.design.geometry_model crossSection { get => _crossSection; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _crossSection = value; }
        public  ixsavo.model.design.material_model material { get => _material; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _material = value; }
        public  ixsavo.model.design.limits_model limits { get => _limits; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _limits = value; }
        public  ixsavo.model.design.loads.ConstraintModel[] supports { get => _supports; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _supports = value; }
    }

    /// <summary>
    /// Convenience struct for compression parameters.
    /// </summary>
    internal record compression_params: System.IEquatable<compression_params>
    {
        /// <summary>
        /// The fields are readonly and set only through init, so an instance cannot change after
        /// construction. Derived values go through a with-expression, which makes a new record.
        /// </summary>
        private readonly double _safetyFactor;
        private readonly double _resistanceFactor;
        /// <summary>
        /// kx and ky may be absent, while kz has no null state. An unset kz reads 0, not missing.
        /// </summary>
        private readonly System.Nullable<double> _kx;
        private readonly System.Nullable<double> _ky;
        private readonly double _kz;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public compression_params() { }

        public double safetyFactor { get => _safetyFactor; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _safetyFactor = value; }
        public double resistanceFactor { get => _resistanceFactor; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _resistanceFactor = value; }
        public System.Nullable<double> kx { get => _kx; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _kx = value; }
        public System.Nullable<double> ky { get => _ky; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _ky = value; }
        public double kz { get => _kz; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _kz = value; }
    }

    /// <summary>
    /// A model entry for loads.
    /// </summary>
    internal struct document_loads_spec
    {
        /// <summary>
        /// EnumerateLoads turns a null here into an empty sequence, so callers of it need no null
        /// check. The distributedLoads property gets no such fallback and returns null as stored.
        /// </summary>
        private ixsavo.model.design.loads.LoadModel[] _pointLoads;
        private ixsavo.model.design.loads.LoadModelEx[] _distributedLoads;

        public  ixsavo.model.design.loads.LoadModel[] pointLoads { get => _pointLoads; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _pointLoads = value; }
        public  ixsavo.model.design.loads.LoadModelEx[] distributedLoads { get => _distributedLoads; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _distributedLoads = value; }

        /// <summary>
        /// The point loads, one by one.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ixsavo.model.design.loads.LoadModel> EnumerateLoads() => _pointLoads ?? new ixsavo.model.design.loads.LoadModel[0];
    }

    /// <summary>
    /// Parameters specific to flexure.
    /// </summary>
    internal record flexure_params: System.IEquatable<flexure_params>
    {
        private readonly double _safetyFactor;
        private readonly double _resistanceFactor;
        /// <summary>
        /// ltb is a record class, so a with-expression on these params shares the same ltb
        /// instance. ltb only has init members, so sharing it cannot leak changes between the
        /// copies.
        /// </summary>
        private readonly ixsavo.model.calculation.ltb _ltb;
        private readonly System.Nullable<double> _unbracedLength;
        /// <summary>
        /// Null means Cb was not supplied, which is a different case from any present value,
        /// including zero.
        /// </summary>
        private readonly System.Nullable<double> _cb;
        /// <summary>
        /// These flags are stored independently of the nullable values. usesUnbracedLength can be
        /// true while unbracedLength is null, so read both before using the length.
        /// </summary>
        private readonly bool _usesUnbracedLength;
        private readonly bool _usesLTB;
        /// <summary>
        /// Null means not given, unlike ltb.Mp and ltb.Mr, which are plain doubles and read 0 when
        /// unset.
        /// </summary>
        private readonly System.Nullable<double> _mpAllowed;
        private readonly System.Nullable<double> _mrAllowed;
        /// <summary>
        /// This is the only field in the record that is neither readonly nor init-only, so it can
        /// change after construction. Equality and the hash code follow the current value, so
        /// changing it after the instance is used as a key strands the entry.
        /// </summary>
        private System.Nullable<double> _maxSpanLength;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public flexure_params() { }

        public double safetyFactor { get => _safetyFactor; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _safetyFactor = value; }
        public double resistanceFactor { get => _resistanceFactor; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _resistanceFactor = value; }
        public ixsavo.model.calculation.ltb ltb { get => _ltb; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _ltb = value; }
        public System.Nullable<double> unbracedLength { get => _unbracedLength; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _unbracedLength = value; }
        public System.Nullable<double> Cb { get => _cb; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _cb = value; }
        public bool usesUnbracedLength { get => _usesUnbracedLength; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _usesUnbracedLength = value; }
        public bool usesLTB { get => _usesLTB; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _usesLTB = value; }
        public System.Nullable<double> Mp_allowed { get => _mpAllowed; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _mpAllowed = value; }
        public System.Nullable<double> Mr_allowed { get => _mrAllowed; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _mrAllowed = value; }
        public System.Nullable<double> maxSpanLength { get => _maxSpanLength; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _maxSpanLength = value; }
    }

    /// <summary>
    /// Parameters specific to LTB.
    /// </summary>
    internal record ltb: System.IEquatable<ltb>
    {
        /// <summary>
        /// All four default to 0 when not initialized. A zero length cannot be told apart from a
        /// value that was never set.
        /// </summary>
        private readonly double _mp;
        private readonly double _mr;
        private readonly double _lp;
        private readonly double _lr;

        /// <summary>
        /// Initializes with default parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ltb() { }

        public double Mp { get => _mp; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _mp = value; }
        public double Mr { get => _mr; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _mr = value; }
        public double Lp { get => _lp; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _lp = value; }
        public double Lr { get => _lr; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] init => _lr = value; }
    }

    /// <summary>
    /// All of the inputs needed for a beam analysis (with no supports or span)
    /// </summary>
    internal struct minimal_beam_setup_model
    {
        /// <summary>
        /// This is a struct, so copying it duplicates the field values but shares the load and
        /// support arrays.
        /// </summary>
        private string _id;
        private ixtaro.numerics.value_with_units _beamLength;
        private System.Nullable<ixtaro.numerics.value_with_units> _beamAngle;
        private ixsavo.model.design.geometry_model _crossSection;
        private ixsavo.model.design.material_model _material;
        /// <summary>
        /// Stored separately from linearWeightDensity, so neither value implies the other in this
        /// type.
        /// </summary>
        private bool _applyBeamWeight;
        private System.Nullable<double> _linearWeightDensity;
        private ixsavo.model.design.loads.LoadModel[] _pointLoads;
        private ixsavo.model.design.loads.LoadModelEx[] _distributedLoads;
        private ixsavo.model.design.loads.ConstraintModel[] _supports;
        private ixsavo.model.design.limits_model _limits;

        public  string id { get => _id; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _id = value; }
        public  ixtaro.numerics.value_with_units beamLength { get => _beamLength; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _beamLength = value; }
        public  System.Nullable<ixtaro.numerics.value_with_units> beamAngle { get => _beamAngle; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _beamAngle = value; }
        public  ixsavo.model.design.geometry_model crossSection { get => _crossSection; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _crossSection = value; }
        public  ixsavo.model.design.material_model material { get => _material; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _material = value; }
        public  bool applyBeamWeight { get => _applyBeamWeight; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _applyBeamWeight = value; }
        public  System.Nullable<double> linearWeightDensity { get => _linearWeightDensity; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _linearWeightDensity = value; }
        /// <summary>
        /// The loads property wraps these same array references in a new spec on every read.
        /// Replacing pointLoads afterwards is not seen by a spec taken earlier, but writing into an
        /// element is.
        /// </summary>
        public  ixsavo.model.design.loads.LoadModel[] pointLoads { get => _pointLoads; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _pointLoads = value; }
        /// <summary>
        /// May be null. loads passes it through unchanged, and document_loads_spec does not
        /// substitute an empty array for it.
        /// </summary>
        public  ixsavo.model.design.loads.LoadModelEx[] distributedLoads { get => _distributedLoads; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _distributedLoads = value; }
        public  ixsavo.model.design.loads.ConstraintModel[] supports { get => _supports; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _supports = value; }
        public  ixsavo.model.design.limits_model limits { get => _limits; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _limits = value; }

        /// <summary>
        /// The loads on the beam.
        /// </summary>
        public  ixsavo.model.calculation.document_loads_spec loads => new ixsavo.model.calculation.document_loads_spec { pointLoads = _pointLoads, distributedLoads = _distributedLoads };
    }
}
#pragma warning restore CS1591
