/*
 * Provides the core unit and number types: RationalNumber conversion ratios, unit_info keys,
 * unit_info_data definitions, values that carry units, NumericValue with an error estimate, and a
 * row-based matrix. The Units static constructor gathers every family's All list once and indexes
 * it three ways: by measurement type, by key and by name id. registerCustomUnit later folds user
 * units into the last two. value_with_units reads a unit's data through those lookups, multiplying
 * by its ReferenceConversion to reach default units and dividing by the target's ratio to leave
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.config;
using jalrofen.primitive;
using jalrofen.vectors;
using Newtonsoft.Json;
using ixtaro.@internal;
using YamlDotNet.Serialization;
using JsonIgnoreAttribute = Newtonsoft.Json.JsonIgnoreAttribute;
using YamlIgnoreAttribute = YamlDotNet.Serialization.YamlIgnoreAttribute;
using static ixtaro.numerics.PressureUnits;
using static ixtaro.numerics.MassVolumeDensityUnits;
using static ixtaro.numerics.MomentUnits;
using static ixtaro.numerics.VolumeUnits;

namespace ixtaro.numerics
{
    internal struct base_unit
    {
        private string _type;
        private int _p;
        private int _a;
        private int _b;

        public string type
        {
            get => _type;
            set => _type = value;
        }

        public int p
        {
            get => _p;
            set => _p = value;
        }

        public int a
        {
            get => _a;
            set => _a = value;
        }

        public int b
        {
            get => _b;
            set => _b = value;
        }
    }

    internal struct RationalNumber
    {
        public RationalNumber(double numerator)
        {
            this.numerator = numerator;
            this.denominator = 1;
        }
        
        public RationalNumber(double numerator, double denominator)
        {
            this.numerator = numerator;
            this.denominator = denominator;
        }

        public double numerator;
        public double denominator;

        /// <summary>
        /// A default RationalNumber has denominator 0, so entries that never set
        /// ReferenceConversion report false here, and value_with_units then uses a factor of 1. The
        /// out value is a copy of this struct.
        /// </summary>
        public bool hasValue(out RationalNumber value)
        {
            value = this;
            return denominator != 0;
        }

        /// <summary>
        /// A default value converts to NaN (0.0/0.0), so the conversions in value_with_units test
        /// hasValue before dividing.
        /// </summary>
        public static implicit operator double(RationalNumber value) => value.numerator / value.denominator;
    }

    internal static class Units
    {
        /// <summary>
        /// Holds one inner dictionary per MeasurementType value, each mapping a unit key to its
        /// definition.
        /// </summary>
        internal static readonly Dictionary<MeasurementType, Dictionary<unit_info,unit_info_data>>
            measurementTypeToUnits;

        /// <summary>
        /// Holds every built-in unit with a non-null nameId, keyed by its unit_info.
        /// registerCustomUnit refills this same instance in place.
        /// </summary>
        internal static readonly Dictionary<unit_info, unit_info_data> equalityLookup;

        internal static readonly Dictionary<string, unit_info_data> nameIdLookup;

        internal static readonly UnitConfiguration InternalUnits = new UnitConfiguration();

        static Units()
        {
            measurementTypeToUnits = new Dictionary<MeasurementType, Dictionary<unit_info, unit_info_data>>();
            var allUnitTypes = Enum.GetValues(typeof(MeasurementType)).Cast<MeasurementType>();
            // Each All property builds a fresh array. Union keeps first-seen order and drops
            // entries equal to one already taken.
            var allUnits = PressureUnits.All
                .Union(MassVolumeDensityUnits.All)
                .Union(MomentUnits.All)
                .Union(VolumeUnits.All)
                .Union(LengthUnits.All)
                .Union(AreaUnits.All)
                .Union(InertiaUnits.All)
                .Union(Length6Units.All)
                .Union(ForceUnits.All)
                .Union(ForceDensityUnits.All)
                .Union(AngleUnits.All)
                .Union(DimensionlessUnits.All)
                .ToList();
            
            // Fills arbitraryUnits only when it is still null, so an earlier assignment is kept.
            if (InternalUnits.arbitraryUnits == null)
            {
                InternalUnits.arbitraryUnits = allUnits;
            }
            
            // Creating every inner dictionary first lets the indexer in the next loop find an
            // entry for any enum value, including types with no units.
            allUnitTypes.each2((unitType) =>
            {
                var byUnitType = new Dictionary<unit_info, unit_info_data>();
                measurementTypeToUnits[unitType] = byUnitType;
            });

            allUnits.each2((unitInfo =>
            {
                // measurementType!.Value throws InvalidOperationException for an entry without a
                // measurement type. Every entry in PressureUnits, MomentUnits,
                // MassVolumeDensityUnits and VolumeUnits sets one.
                var unitType = unitInfo.measurementType!.Value.to_nullable_value();
                measurementTypeToUnits[unitType].tryAdd(unitInfo.key, unitInfo);
            }));

            equalityLookup = new Dictionary<unit_info, unit_info_data>();
            // Grouping by family only orders the visit. Entries whose keys compare equal keep
            // whichever definition was written last.
            foreach (var unitByType in measurementTypeToUnits.Values)
            {
                foreach (var unitByFamily in unitByType.Values.GroupBy(it => it.Family))
                {
                    foreach (var unitById in unitByFamily.Where(it => it.key.nameId != null))
                    {
                        equalityLookup[unitById.key] = unitById;
                    }
                }
            }

            // Later entries in allUnits replace earlier ones with the same nameId. Null nameIds
            // are skipped, since Dictionary rejects null keys.
            nameIdLookup = new Dictionary<string, unit_info_data>();
            foreach (var unit in allUnits)
            {
                if (unit.key.nameId != null)
                {
                    nameIdLookup[unit.key.nameId] = unit;
                }
            }
        }

        /// <summary>
        /// Builds updated copies of both lookups outside the locks, then clears each shared
        /// dictionary under lock and refills it from its copy. The fields are readonly, so their
        /// instances are reused rather than replaced. An existing key or nameId is overwritten by
        /// the new unit.
        /// </summary>
        internal static void registerCustomUnit(unit_info_data unitInfoData)
        {
            var unlockedEqualityLookup = new Dictionary<unit_info, unit_info_data>(equalityLookup);
            var unlockedNameIdLookup = new Dictionary<string, unit_info_data>(nameIdLookup);
            
            unlockedEqualityLookup[unitInfoData.key] = unitInfoData;
            // A null nameId throws ArgumentNullException here, before any lock is taken, leaving
            // both shared lookups as they were.
            unlockedNameIdLookup[unitInfoData.key.nameId] = unitInfoData;

            // The locks nest equalityLookup first, then nameIdLookup. Any code holding both must
            // keep this order to avoid deadlock.
            lock (equalityLookup)
            lock (nameIdLookup)
            {
                equalityLookup.Clear();
                foreach (var value in unlockedEqualityLookup)
                {
                    equalityLookup[value.Key] = value.Value;
                }

                nameIdLookup.Clear();
                foreach (var value in unlockedNameIdLookup)
                {
                    nameIdLookup[value.Key] = value.Value;
                }
            }
        }
    }

    internal partial struct unit_info
    {
        [Newtonsoft.Json.JsonIgnore]
        [YamlDotNet.Serialization.YamlIgnore]        
        private ITuple _cachedTuple;

        private string _nameId;
        
        public string nameId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _nameId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _nameId = value;
        }
        
        /// <summary>
        /// Checks MeasurementDataLookup for this key first, then nameIdLookup by nameId, and
        /// returns null when neither has it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [YamlDotNet.Serialization.YamlIgnore]
        public unit_info_data? data {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (MeasurementDataLookup.tryGetValue(this, out var found))
                {
                    return found;
                }

                if (nameIdLookup.tryGetValue(nameId, out found))
                {
                    return found;
                }

                return null;
            }
        }

        /// <summary>
        /// An explicit measurementTypeHint wins. Next, a MeasurementDataLookup hit supplies its
        /// type, falling back to the entries named by its legacy long id, then its short id. Those
        /// fallbacks use the indexer, so a missing id throws KeyNotFoundException. Last comes
        /// nameIdLookup by nameId, then null.
        /// </summary>
        [YamlDotNet.Serialization.YamlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public MeasurementType? measurementType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (measurementTypeHint.hasValue())
                {
                    return measurementTypeHint;
                }
                
                if (MeasurementDataLookup.tryGetValue(this, out var found))
                {
                    return found.measurementType 
                           ?? nameIdLookup[found.legacyLongId].measurementType
                           ?? nameIdLookup[found.legacyShortId].measurementType;
                }

                if (nameIdLookup.tryGetValue(nameId, out found))
                {
                    return found.measurementType;
                }

                return null;
            }
        }

        
        [Newtonsoft.Json.JsonIgnore]
        [YamlDotNet.Serialization.YamlIgnore]
        public MeasurementType? measurementTypeHint;
        
        [ObsoleteAttribute]
        public base_unit[] factors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _factors = value;
        }
        
        
        [Newtonsoft.Json.JsonIgnore]
        [YamlDotNet.Serialization.YamlIgnore]
        internal base_unit[] legacyFactors;
        private base_unit[] _factors;
    }

    internal partial struct unit_info_data
    {
        public unit_info key;
        
        public MeasurementType? measurementType;

        public UnitFamily? Family;

        public string Display;

        /// <summary>
        /// How many default units one of this unit equals; for example, KPa's ratio of 1e3 makes 4
        /// KPa equal 4000. Left unset, the denominator is 0 and conversions use 1.
        /// </summary>
        public RationalNumber ReferenceConversion;

        public string legacyLongId;

        public string legacyShortId;
    }

    internal partial struct value_with_units
    {
        /// <summary>
        /// Holds the number as expressed in UserUnits, which are the display units when set and
        /// _units otherwise. Each setter below keeps it in those units.
        /// </summary>
        private double _cachedValueInUserUnits;
        private unit_info _units;
        private unit_info? _displayUnits;

        /// <summary>
        /// Writes the number as given, with no conversion, so it is taken to be in the current
        /// UserUnits.
        /// </summary>
        public double value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _cachedValueInUserUnits;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _cachedValueInUserUnits = value;
        }
        
        public unit_info units {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _units;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // convert still sees this with the old units, so the value is converted before
                // _units changes. The display units are then dropped, because the number now
                // refers to the new units.
                _cachedValueInUserUnits = value_with_units.convert(this, value);
                _displayUnits = null;
                _units = value;
            }
        }

        
        [YamlDotNet.Serialization.YamlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public unit_info UserUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _displayUnits ?? _units;
            }
        }

        public unit_info? displayUnits {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _displayUnits;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != null)
                {
                    _units.getFamilyAndType().hasValue(out var unitFamily, out _);
                    // data!.Value throws InvalidOperationException when the new unit is found in
                    // neither lookup.
                    var valueData = value.Value.data!.Value;
                    value.Value.getFamilyAndType().hasValue(out var userFamily, out _);

                    // For ROTATION units the setter returns here, leaving both the cached value
                    // and the display units unchanged.
                    if (_units.data!.Value.measurementType == MeasurementType.ROTATION)
                    {
                        return;
                    }
                    
                    // Both branches divide the value in default units by the new unit's ratio, or
                    // by 1 when it has none. ValueInDefaultUnits is read before _displayUnits
                    // changes, so it still uses the old units: 2 KPa is 2000, which shown in MPa
                    // becomes 2000 / 1e6 = 0.002.
                    _cachedValueInUserUnits = (userFamily == UnitFamily.BRITISH)
                        ? this.ValueInDefaultUnits /
                        ((valueData.ReferenceConversion.hasValue(out var conversion))
                            ? conversion.numerator / conversion.denominator
                            : 1)
                        : this.ValueInDefaultUnits /
                          ((valueData.ReferenceConversion.hasValue(out var conversion2))
                              ? conversion2.numerator / conversion2.denominator
                              : 1);
                }
                else
                {
                    // Clearing the display units converts the cached number back into the stored
                    // _units.
                    _cachedValueInUserUnits = value_with_units.convert(this, _units);
                }

                _displayUnits = value;
            }
        }

        [YamlDotNet.Serialization.YamlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public double ValueInUserUnits
        {
            get => _cachedValueInUserUnits;
        }

        [YamlDotNet.Serialization.YamlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public double ValueInDefaultUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Multiplies the cached number by the UserUnits ratio, or by 1 when there is none,
                // in either family. For example, 2.5 MPa gives 2500000, while a Pa value stays as
                // it is.
                return (this.UserUnits.data!.Value.Family == UnitFamily.BRITISH)
                    ? (this.ValueInUserUnits * ((UserUnits.data!.Value.ReferenceConversion.hasValue(out var conversion))
                        ? conversion.numerator / conversion.denominator
                        : 1))
                    : this.ValueInUserUnits * ((UserUnits.data!.Value.ReferenceConversion.hasValue(out var conversion2))
                        ? conversion2.numerator / conversion2.denominator
                        : 1);
            }
        }
    }


    internal readonly struct NumericValue
    {
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        internal NumericValue(double value, double errorReference)
        {
            this.value = value;
            this.errorReference = errorReference;
        }

        public static readonly NumericValue MinValue;
        public static readonly NumericValue MaxValue;

        public static readonly NumericValue NaN;
        static NumericValue()
        {
            MinValue = new NumericValue(double.MinValue, 0);
            MaxValue = new NumericValue(double.MaxValue, 0);
            NaN = new NumericValue(double.NaN, 0);
        }
        
        public const double ERROR_REFERENCE_CONVERSION = 2e-15;

        public readonly double value;
        public readonly double errorReference;

        /// <summary>
        /// Takes the larger of |errorReference| and the helper's value times 2e-15. With
        /// errorReference 0 and a helper value of 1000, the estimate is 2e-12; an errorReference of
        /// 1e-9 would win instead.
        /// </summary>
        public double ErrorEstimate => Math.Max(
            Math.Abs(errorReference), 
            Math.Abs(NumericValueHelper.NumericValue(in this) * ERROR_REFERENCE_CONVERSION));
    }

    internal class NumericRowMatrix
    {
        /// <summary>
        /// Keeps the caller's array itself and takes Width from the first row alone, so an empty
        /// array throws IndexOutOfRangeException.
        /// </summary>
        public NumericRowMatrix(NumericVector[] data)
        {
            Width = data[0].Count;
            Rows = data;
            Height = data.Length;
        }

        public NumericRowMatrix(int rows, int columns)
        {
            Rows = new NumericVector[rows];
            for (int i = 0; i < rows; ++i)
            {
                Rows[i] = new NumericVector(columns);
            }
            Width = columns;
            Height = rows;
        }
        
        private NumericVector[] Rows;
        private readonly int Height;
        public int Width { get; private set; }

        /// <summary>
        /// The indexer only writes, storing the value into the NumericVector of that row.
        /// </summary>
        public NumericValue this[int row, int column]
        {
            set => this.Rows[row][column] = value;
        }
    }
}
